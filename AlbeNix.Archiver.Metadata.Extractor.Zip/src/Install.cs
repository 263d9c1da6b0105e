/*
 * Builds the installation XML for the ZIP metadata extractor and sets its first-run configuration
 * defaults. GetXmlLoadData first loads SQL scripts embedded in this assembly for the chosen
 * database driver. It wraps each script in a MetadataStorageScript and serializes them into one
 * XmlDocument. That document is then passed by ref through a fixed sequence of XmlClassUtils
 * calls, which add the extractor flag, language texts, the document type, content types, result
 * columns, and advanced-search elements with their criteria, before it is returned.
 * RegisterExtractor does not touch that document: it assigns four Zip.Config settings, and only
 * when the extractor's registry path is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using QuariTo.AlbeNix.Archiver.XML;

using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
#pragma warning disable 0649

    /// <summary>
    /// This class is used for the installation of the ZIP.  It will setup
    /// the registry as well as make sure all XML files are created and put the correct
    /// way.
    /// </summary>
    internal static class Install
    {
        /// <summary>
        /// This method will return the xml data that will be used in the
        /// configuration.
        /// </summary>
        /// <returns>System.Xml.XmlDocument.</returns>
        public static XmlDocument GetXmlLoadData(ComponentStorageDriveType driverTypeValue)
        {
            // Setup XML Document
            XmlDocument xmlRetn = null;
            // Scripts are read from the executing assembly, which is this extractor's own DLL, so
            // every resource name built below has to match a resource embedded in it.
            // LoadSqlResources is called once, before any Get call is made.
            SqlResourceManager sqlResourceManager = new SqlResourceManager(Assembly.GetExecutingAssembly());
            sqlResourceManager.LoadSqlResources();
            // Holds the scripts in the order they are added, and the loop below keeps that order.
            // The first script becomes the root document, and each later one is appended under it,
            // so the order here is the order of the nodes in the output.
            List<SqlResScript> lstResourceData = new List<SqlResScript>();
            // driverType becomes one segment of the resource-name prefix. Only the MSSQL and MySQL
            // members assign it, so any other ComponentStorageDriveType value leaves it as
            // string.Empty.
            string driverType = string.Empty;
            switch (driverTypeValue)
            {
                case ComponentStorageDriveType.MSSQL:
                    driverType = "MSSQL";
                    break;
                // The MySQL member maps to the upper-case text "MYSQL", and that exact text is
                // inserted into the prefix. The embedded resource names for that driver therefore
                // have to carry the same spelling.
                case ComponentStorageDriveType.MySQL:
                    driverType = "MYSQL";
                    break;
            }

            // Every script name is appended to this prefix. For MSSQL the first script resolves to
            // "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.MSSQL.ppaZip.Table.sql".
            // The trailing dot is required because the script names start without one.
            string baseObjectLocation = string.Format("QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.{0}.", driverType);
            
            // Make sure the items that need to be loaded are loaded
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "ppaZip.Table.sql"));
            // Get receives the full prefixed name. For MySQL, for example, this call asks for
            // "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.MYSQL.AlbeNix.Archiver.Data.ZIP.View.sql",
            // and the other calls follow the same pattern.
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "AlbeNix.Archiver.Data.ZIP.View.sql"));
            // Six scripts under the ZIP.Comment prefix follow, one per suffix. That is the same
            // prefix the COMMENT search element and its criteria use near the end of this method,
            // while every other search element points at Common names.
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "PPA.Search.Advanced.Criteria.ZIP.Comment.C.sql"));
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "PPA.Search.Advanced.Criteria.ZIP.Comment.DNC.sql"));
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "PPA.Search.Advanced.Criteria.ZIP.Comment.DNEW.sql"));
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "PPA.Search.Advanced.Criteria.ZIP.Comment.DNSWT.sql"));
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "PPA.Search.Advanced.Criteria.ZIP.Comment.EW.sql"));
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "PPA.Search.Advanced.Criteria.ZIP.Comment.SWT.sql"));
            // The last two additions bring the list to ten scripts. Adding or removing a line here
            // changes how many MetadataStorageScript nodes the returned document contains.
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "AlbeNix.Archiver.MetaData.Zip.Store.sql"));
            lstResourceData.Add(sqlResourceManager.Get(baseObjectLocation + "PPA.Zip.UpdateScripts.sql"));
            // Each SqlResScript is converted the same way: its name and body are copied across,
            // encoding and replace get fixed values, and the object type comes from the resource's
            // own type text. The result is then serialized into xmlRetn.
            foreach (SqlResScript resourceData in lstResourceData)
            {
                // A fresh MetadataStorageScript is created per script, so no field set for one
                // script carries over into the next script's serialization.
                MetadataStorageScript sqlData = new MetadataStorageScript();
                sqlData.encoding = XmlValueEncodingTypeEnum.None;
                sqlData.objectname = resourceData.ObjectName;
                sqlData.replace = 0;
                sqlData.SCRIPT = resourceData.ObjectBody;
                // Function is assigned first as the fallback. If the Enum.Parse below throws, for
                // example because ObjectType holds text naming no XmlScriptObjectTypeEnum member,
                // the empty catch leaves this value in place and the loop carries on.
                sqlData.type = XmlScriptObjectTypeEnum.Function;
                try
                {
                    // The third argument makes the match case-insensitive, so "table" and "TABLE"
                    // resolve to the same member. A null or empty ObjectType makes Enum.Parse
                    // throw, and that case also falls back to Function.
                    sqlData.type = (XmlScriptObjectTypeEnum)Enum.Parse(typeof(XmlScriptObjectTypeEnum), resourceData.ObjectType, true);
                }
                catch { }
                // The first script is serialized to a whole document, whose root element then acts
                // as the container. Each later script is serialized as a lone node and appended
                // under that root, so after the loop all ten scripts sit side by side in one
                // document.
                if (xmlRetn == null)
                {
                    xmlRetn = XMLExImp.ToDocument(typeof(MetadataStorageScript), sqlData);                    
                }
                else
                {
                    // ImportNode with deep set to true copies the node and its whole subtree into
                    // xmlRetn's context. XmlDocument rejects AppendChild for a node owned by
                    // another document, which is why the import has to come first.
                    xmlRetn.DocumentElement.AppendChild(
                        xmlRetn.ImportNode(XMLExImp.ToNode(typeof(MetadataStorageScript), sqlData), true));
                }
            }

            // Create the extractor flag.
            XmlClassUtils.CreateFlag(Zip.Config.ExtractorName, Zip.Config.ExtractorFlagName, Zip.Config.ExtractorName, ref xmlRetn);

            // Create Language content.
            // Each extractor will have to create these.
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "ZIP_ARCHIVE", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("ZIP_ARCHIVE"), ref xmlRetn);
            // Each call files a key, together with the texts GetStringAllLanguages returns for
            // every language, under the extractor's name. Each search element and operator name
            // used further down, except AAA_SELECT_CONDITION, appears among the keys added in
            // these blocks.
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "EMPTY", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("EMPTY"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "NAME", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("NAME"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "LOCATION", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("LOCATION"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DATE_CREATED", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "SIZE", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("SIZE"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "OWNER", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("OWNER"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "COMMENT", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("COMMENT"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "LABELS", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("LABELS"), ref xmlRetn);

            // This block adds the colon-suffixed keys. OWNER_COLON, NAME_COLON, LOCATION_COLON,
            // DATE_CREATED_COLON, DATE_MODIFIED_COLON, SIZE_COLON and COMMENT_COLON reappear below
            // as the captions of the search columns numbered 8 to 14.
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "OWNER_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("OWNER_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "PRIORITY_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("PRIORITY_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "IMPORTANCE_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("IMPORTANCE_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "FROM_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("FROM_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "TO_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("TO_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "CC_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("CC_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "SUBJECT_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("SUBJECT_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "NAME_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("NAME_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "LOCATION_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("LOCATION_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DATE_CREATED_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DATE_MODIFIED_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DATE_MODIFIED_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DATE_SENT_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DATE_SENT_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "SIZE_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("SIZE_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DIGITALLY_SIGNED_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DIGITALLY_SIGNED_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "ENCRYPTED_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("ENCRYPTED_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "TITLE_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("TITLE_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "AUTHOR_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("AUTHOR_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "MANAGER_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("MANAGER_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "COMPANY_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("COMPANY_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "CATEGORY_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("CATEGORY_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "KEYWORDS_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("KEYWORDS_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "COMMENTS_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("COMMENTS_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "COMMENT_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("COMMENT_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "READ_RECEIPT_REQUEST_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("READ_RECEIPT_REQUEST_COLON"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DELIVERY_RECEIPT_REQUEST_COLON", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DELIVERY_RECEIPT_REQUEST_COLON"), ref xmlRetn);

            // This block supplies the search-element keys (SIZE_KB, CONTENT, DATE_MODIFIED, LABEL
            // and the two access flags) and the operator keys (AT_LEAST, CONTAINS, EQUALS,
            // IS_AFTER, YES, NO and so on). The CreateSearchElement and CreateSearchCriteria calls
            // at the end of the method refer to these keys.
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "SIZE_KB", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("SIZE_KB"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "CONTENT", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("CONTENT"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DATE_MODIFIED", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DATE_MODIFIED"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "LABEL", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("LABEL"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "ACCESSIBLE_FOR_GROUP", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("ACCESSIBLE_FOR_GROUP"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("ACCESSIBLE_FOR_AUDITOR"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("MARKED_FOR_DELETION_FROM_ARCHIVE"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "COMMENT", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("COMMENT"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "GREATER_THAN", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("GREATER_THAN"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "LESS_THAN", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("LESS_THAN"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "AT_LEAST", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("AT_LEAST"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "AT_MOST", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("AT_MOST"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "CONTAINS", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("CONTAINS"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DOES_NOT_CONTAIN", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_CONTAIN"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "EQUALS", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("EQUALS"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "IS_AFTER", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("IS_AFTER"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "IS_BEFORE", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("IS_BEFORE"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "YES", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("YES"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "NO", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("NO"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "STARTS_WITH", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("STARTS_WITH"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DOES_NOT_START_WITH", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_START_WITH"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "ENDS_WITH", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("ENDS_WITH"), ref xmlRetn);
            XmlClassUtils.AddLanguageText(Zip.Config.ExtractorName, "DOES_NOT_END_WITH", QuariTo.AlbeNix.Archiver.Resources.DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_END_WITH"), ref xmlRetn);

            // Create the document type.
            XmlClassUtils.CreateDocumentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "ZIP", "ZIP_ARCHIVE", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ZIPIconID,
                QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ZIPImageID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.SimpleSearchStoredProcedureName, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.AdvSearchStoredProcedureName,
                QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.GetChildrenStoredProcedureName, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.SortColumnTableSource,
                QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.SortColumnTableSourceCondition, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.BaseViewName, 0, true, true, true, 1, ref xmlRetn);

            // Create content types.
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "ZIP", "application/x-zip-compressed", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ZIPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ZIPImageID, ref xmlRetn);
            // "ZIP" is the document type name given to CreateDocumentType above, whose display key
            // ZIP_ARCHIVE is added at the top of the language blocks. It is registered twice with
            // the same icon and image IDs: once under the MIME type and once here under the ".zip"
            // extension, so ZIP gets an entry for each identifier.
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "ZIP", ".zip", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ZIPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ZIPImageID, ref xmlRetn);

            // Create the search columns.  These are the columns that
            // will be displayed in the functoids.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 0, "OWNER", "System.String", "user", "ZIP",
                "", "", false, "", "", "", true, true, "10%", true, ref xmlRetn);
            
            // In each column call, the integer after the extractor name runs 0 to 5 for the first
            // group and 8 to 14 for the second; 6 and 7 are not used. The strings that follow are
            // the caption key, the .NET type name, the data field, and the document type "ZIP". In
            // the first group, the widths 10, 10, 25, 20, 10 and 20 percent add up to 95 percent.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 1, "NAME", "System.String", "name", "ZIP",
                "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, true, "10%", true, ref xmlRetn);

            // The provider argument is written as a type name followed by a comma and an assembly
            // name, which is the form of an assembly-qualified type name. LOCATION takes 25
            // percent, the widest column in the first group.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 2, "LOCATION", "System.String", "location", "ZIP",
                "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "25%", true, ref xmlRetn);

            // The date columns pass "g" in the argument slot where NAME passes "$documentTypeID$".
            // In .NET format strings, "g" is the standard general date with short time pattern.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 3, "DATE", "System.DateTime", "dateCreated", "ZIP",
                "", "g", false, "", "", "", true, true, "20%", false, ref xmlRetn);

            // SIZE binds sizeInBytes as System.Int32, so the declared type tops out at
            // 2,147,483,647, about 2 GiB. SIZE_COLON at index 13 repeats the same field, type and
            // FileSizeFormatProvider.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 4, "SIZE", "System.Int32", "sizeInBytes", "ZIP",
                "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "10%", false, ref xmlRetn);

            // TYPE binds documentTypeID as System.String, and its last boolean is false even
            // though OWNER, NAME and LOCATION, also strings, pass true. That final flag therefore
            // does not follow from the declared type.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 5, "TYPE", "System.String", "documentTypeID", "ZIP",
                "", "g", false, "", "", "", true, true, "20%", false, ref xmlRetn);

            // The second group reuses the data fields of the first (user, name, location,
            // dateCreated, sizeInBytes) and adds dateModified and comment. Each column in this
            // group is captioned with a colon-suffixed key and is 70 percent wide. The boolean
            // just before the width is false for every column here and true for every column in
            // the first group.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 8, "OWNER_COLON", "System.String", "user", "ZIP",
                "", "", false, "", "", "", true, false, "70%", true, ref xmlRetn);

            // NAME_COLON copies NAME's provider and "$documentTypeID$" argument exactly, so the
            // two name columns differ only in index, caption, that boolean and width.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 9, "NAME_COLON", "System.String", "name", "ZIP",
                "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, false, "70%", true, ref xmlRetn);

            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 10, "LOCATION_COLON", "System.String", "location", "ZIP",
                "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref xmlRetn);

            // DATE_CREATED_COLON and DATE_MODIFIED_COLON both use "g" and a false final flag, the
            // same settings as DATE at index 3. dateModified has no column in the first group.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 11, "DATE_CREATED_COLON", "System.DateTime", "dateCreated", "ZIP",
                "", "g", false, "", "", "", true, false, "70%", false, ref xmlRetn);

            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 12, "DATE_MODIFIED_COLON", "System.DateTime", "dateModified", "ZIP",
                "", "g", false, "", "", "", true, false, "70%", false, ref xmlRetn);

            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 13, "SIZE_COLON", "System.Int32", "sizeInBytes", "ZIP",
                "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", false, ref xmlRetn);

            // COMMENT_COLON, the last column at index 14, binds the comment field, which has no
            // counterpart among indices 0 to 5. Its final flag is true, like the other string
            // columns apart from TYPE.
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, 14, "COMMENT_COLON", "System.String", "comment", "ZIP",
                "", "", false, "", "", "", true, false, "70%", true, ref xmlRetn);

            // Create search elements. There are the functoids.
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "AAA_SELECT_CONDITION", "NONE", "ZIP", " ", false, 1, ref xmlRetn);
            // Each CreateSearchElement call takes an element key, a value type, the document type
            // "ZIP" and a script name. The CreateSearchCriteria calls that follow it name the same
            // key as their second argument, which is how each criterion is tied to its element.
            // SIZE_KB is declared as System.Int32 and offers AT_LEAST with 1 and AT_MOST with 2.
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "SIZE_KB", "System.Int32", "ZIP", "PPA.Search.Advanced.Criteria.Common.Size", false, 1, ref xmlRetn);
            // A criterion's script name is its element's script name plus a short suffix: here
            // "PPA.Search.Advanced.Criteria.Common.Size" becomes "...Size.AL" for AT_LEAST and
            // "...Size.AM" for AT_MOST.
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "SIZE_KB",
                "ZIP", "AT_LEAST", "PPA.Search.Advanced.Criteria.Common.Size.AL", true, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "SIZE_KB",
                "ZIP", "AT_MOST", "PPA.Search.Advanced.Criteria.Common.Size.AM", true, 2, ref xmlRetn);
            
            // NAME pairs its operators with these numbers: CONTAINS 0, DOES_NOT_CONTAIN 1,
            // STARTS_WITH 4, DOES_NOT_START_WITH 5, ENDS_WITH 6 and DOES_NOT_END_WITH 7. OWNER,
            // LABEL and COMMENT repeat exactly this pairing, and CONTENT keeps 0 and 1 for its two
            // operators. No string element in this method uses 2 or 3.
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "NAME", "System.String", "ZIP", "PPA.Search.Advanced.Criteria.Common.Name", false, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "NAME",
                "ZIP", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Name.C", true, 0, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "NAME",
                "ZIP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Name.DNC", true, 1, ref xmlRetn);
            // The script suffixes follow the operator keys: ".SW" for STARTS_WITH, ".DNSW" for
            // DOES_NOT_START_WITH, ".EW" and ".DNEW" for the two ends-with operators, and ".C" and
            // ".DNC" above.
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "NAME",
                "ZIP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Name.SW", true, 4, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "NAME",
                "ZIP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Name.DNSW", true, 5, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "NAME",
                "ZIP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Name.EW", true, 6, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "NAME",
                "ZIP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Name.DNEW", true, 7, ref xmlRetn);

            // CONTENT offers only the two contains operators. It is the one string element here
            // without the starts-with and ends-with variants.
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "CONTENT", "System.String", "ZIP", "PPA.Search.Advanced.Criteria.Common.Content", false, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "CONTENT",
                "ZIP", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Content.C", true, 0, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "CONTENT",
                "ZIP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Content.DNC", true, 1, ref xmlRetn);

            // Both date elements declare System.DateTime and use EQUALS 0, IS_AFTER 1 and
            // IS_BEFORE 2, with script suffixes ".E", ".IA" and ".IB" appended to their
            // Common.DateCreated or Common.DateModified script names.
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "DATE_CREATED", "System.DateTime", "ZIP", "PPA.Search.Advanced.Criteria.Common.DateCreated", false, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "DATE_CREATED",
                "ZIP", "EQUALS", "PPA.Search.Advanced.Criteria.Common.DateCreated.E", true, 0, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "DATE_CREATED",
                "ZIP", "IS_AFTER", "PPA.Search.Advanced.Criteria.Common.DateCreated.IA", true, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "DATE_CREATED",
                "ZIP", "IS_BEFORE", "PPA.Search.Advanced.Criteria.Common.DateCreated.IB", true, 2, ref xmlRetn);

            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "DATE_MODIFIED", "System.DateTime", "ZIP", "PPA.Search.Advanced.Criteria.Common.DateModified", false, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "DATE_MODIFIED",
                "ZIP", "EQUALS", "PPA.Search.Advanced.Criteria.Common.DateModified.E", true, 0, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "DATE_MODIFIED",
                "ZIP", "IS_AFTER", "PPA.Search.Advanced.Criteria.Common.DateModified.IA", true, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "DATE_MODIFIED",
                "ZIP", "IS_BEFORE", "PPA.Search.Advanced.Criteria.Common.DateModified.IB", true, 2, ref xmlRetn);

            // OWNER repeats the full six-operator string pattern against the Common.Owner script
            // name, using the same numbers as NAME.
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "OWNER", "System.String", "ZIP", "PPA.Search.Advanced.Criteria.Common.Owner", false, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "OWNER",
                "ZIP", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Owner.C", true, 0, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "OWNER",
                "ZIP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Owner.DNC", true, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "OWNER",
                "ZIP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.SW", true, 4, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "OWNER",
                "ZIP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNSW", true, 5, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "OWNER",
                "ZIP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.EW", true, 6, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "OWNER",
                "ZIP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNEW", true, 7, ref xmlRetn);

            // LABEL is the only element that passes true in the boolean before its final number.
            // Every other CreateSearchElement call in this method passes false there.
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "LABEL", "System.String", "ZIP", "PPA.Search.Advanced.Criteria.Common.Label", true, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "LABEL",
                "ZIP", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Label.C", true, 0, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "LABEL",
                "ZIP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Label.DNC", true, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "LABEL",
                "ZIP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.SW", true, 4, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "LABEL",
                "ZIP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNSW", true, 5, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "LABEL",
                "ZIP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.EW", true, 6, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "LABEL",
                "ZIP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNEW", true, 7, ref xmlRetn);

            // The two System.Boolean elements pass 8 as their final number, where every other
            // element except AAA_SELECT_CONDITION passes 1. Each boolean element offers YES with 0
            // and NO with 1, using the suffixes ".Y" and ".N".
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "ACCESSIBLE_FOR_AUDITOR", "System.Boolean", "ZIP", "PPA.Search.Advanced.Criteria.Common.Auditor", false, 8, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR",
                "ZIP", "YES", "PPA.Search.Advanced.Criteria.Common.Auditor.Y", true, 0, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR",
                "ZIP", "NO", "PPA.Search.Advanced.Criteria.Common.Auditor.N", true, 1, ref xmlRetn);
            // This element's key is MARKED_FOR_DELETION_FROM_ARCHIVE, but its script name is built
            // on Common.DateExpired. Its criteria use that script base too, so key and script name
            // have to be kept in step separately when either one is changed.
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "MARKED_FOR_DELETION_FROM_ARCHIVE", "System.Boolean", "ZIP", "PPA.Search.Advanced.Criteria.Common.DateExpired", false, 8, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE",
                "ZIP", "YES", "PPA.Search.Advanced.Criteria.Common.DateExpired.Y", true, 0, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE",
                "ZIP", "NO", "PPA.Search.Advanced.Criteria.Common.DateExpired.N", true, 1, ref xmlRetn);

            // COMMENT is the only element whose script name uses the extractor's own ZIP.Comment
            // prefix instead of a Common one. That prefix matches the six ZIP.Comment script
            // resources loaded at the top of the method.
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName,
                "COMMENT", "System.String", "ZIP", "PPA.Search.Advanced.Criteria.ZIP.Comment", false, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "COMMENT",
                "ZIP", "CONTAINS", "PPA.Search.Advanced.Criteria.ZIP.Comment.C", true, 0, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "COMMENT",
                "ZIP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.ZIP.Comment.DNC", true, 1, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "COMMENT",
                "ZIP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.ZIP.Comment.SW", true, 4, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "COMMENT",
                "ZIP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.ZIP.Comment.DNSW", true, 5, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "COMMENT",
                "ZIP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.ZIP.Comment.EW", true, 6, ref xmlRetn);
            XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.ExtractorName, "COMMENT",
                "ZIP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.ZIP.Comment.DNEW", true, 7, ref xmlRetn);

            // Every XmlClassUtils call received xmlRetn by ref, so the reference returned here is
            // whichever one the last call left behind, holding the serialized scripts plus
            // everything those calls added.
            return xmlRetn;
        }

        /// <summary>
        /// This will register the calling assembly.
        /// </summary>
        public static void RegisterExtractor()
        {
            // The body runs only while the extractor's registry path is absent. Once that path
            // exists, none of the four settings is assigned here, so a later call does not reset
            // values that were changed after the first run.
            if (!RegistryAccess.PathExists(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip.Config.RegistryPath))
            {
                // The first-run defaults are: extractor enabled, debug on, ExtractedItemsNo set to
                // 0, and ExtractZipContents on.
                Zip.Config.ExtractorEnabled = true;
                Zip.Config.Debug = true;
                Zip.Config.ExtractedItemsNo = 0;
                Zip.Config.ExtractZipContents = true;
            }            
        }
    }
    #pragma warning restore 0649
}
