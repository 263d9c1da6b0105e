/*
 * Builds the install description of the Office metadata extractor as a single XmlDocument, and
 * seeds default settings when the extractor's registry path is absent. GetXmlLoadData first loads
 * the SQL resources of the executing assembly for the chosen database. It wraps each selected
 * script in a MetadataStorageScript and serializes them in list order: the first creates the
 * document and the rest are appended under its root. The same document is then passed by reference
 * through a long, fixed sequence of XmlClassUtils calls. These add a flag, localized texts, four
 * document types with their content types, result columns, and advanced-search elements with their
 * criteria. The script part has to run first, since every later call extends the document it
 * produced. RegisterExtractor stands apart and only assigns Office.Config properties.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;

using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver.Resources;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
	/// <summary>
	/// Holds no fields and keeps no state of its own. GetXmlLoadData builds a new resource manager,
	/// script list and document on every call instead of caching a result, and RegisterExtractor
	/// only reads and assigns members of Office.Config. The two methods don't call each other, so a
	/// caller that needs both the install document and the default settings has to invoke each one
	/// itself.
	/// </summary>
	internal static class Install
	{
		// GetXmlLoadData Method (parameter):
		/// <summary>
		/// Das ist die Innstall - Funktion des PlugIns.
		/// </summary>
		/// <param name="driverTypeValue">Art der Datenbank ( MS SQL / MY SQL )</param>
		/// <returns>XmlDocument</returns>
		public static XmlDocument GetXmlLoadData(ComponentStorageDriveType driverTypeValue)
		{
			#region Variablen zur Verarbeitung

			// Stays null until the first script is serialized in the loop further down. The loop
			// tests exactly this null to choose between creating the document and appending to it.
			// After the loop, every XmlClassUtils call receives this variable by ref, so each one
			// works on, and may replace, the same reference that the method finally returns.
			XmlDocument PluginDocu = null;

			// GetExecutingAssembly yields the assembly that contains this class. Every resource
			// name looked up below must therefore be one compiled into this extractor's own
			// assembly, not into the assembly of whatever code called GetXmlLoadData.
			XML.SqlResourceManager oSqlScriptMgr = new SqlResourceManager(Assembly.GetExecutingAssembly());
			// Keeps the scripts in the order they are added, and the loop turns them into nodes in
			// that same order. So the document lists the table script first, then the views, then
			// the search procedures, and last the store and update scripts. With 1 table, 3 views,
			// 9 field groups of 6 procedures each and 2 closing scripts, the list ends with 60
			// entries.
			List<XML.SqlResScript> FullSQLList = new List<SqlResScript>();

			// Database segment of the resource path, filled in by the switch below. It remains
			// String.Empty for any driver type the switch has no case for.
			string sSqlHeaderStr = String.Empty;
			// Common prefix of every resource name. Each Get call below appends only the file
			// part, so the database choice affects all 60 lookups through this one string.
			string sSqlObjectValue = String.Empty;
			
			// Per-script record, declared once and reassigned with a new instance on every loop
			// pass. No field value can therefore carry over from one script to the next.
			XML.MetadataStorageScript dbSqlList = null;

			#endregion

			// Loading happens once, here, before any of the Get calls below. The lookups that
			// follow read from this same manager instance.
			oSqlScriptMgr.LoadSqlResources();

			// Only MSSQL and MYSQL have a case and there is no default branch. For example, MYSQL
			// yields the segment "MYSQL". Any other value leaves the segment empty, so the prefix
			// built afterwards ends in "Resources.." with two dots between the fixed part and the
			// file names.
			switch (driverTypeValue)
			{
				// The text assigned here becomes a path segment of every resource name. It has to
				// match the folder name under which the MSSQL scripts sit in the assembly.
				case ComponentStorageDriveType.MSSQL:
					{
						sSqlHeaderStr = "MSSQL";
						break;
					}
				// With MYSQL, the first view lookup below resolves to
				// "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.MYSQL.AlbeNix.Archiver.Data.DOC.View.sql".
				// Only the segment differs from the MSSQL name; the file part is identical for
				// both databases.
				case ComponentStorageDriveType.MYSQL:
					{
						sSqlHeaderStr = "MYSQL";
						break;
					}
			}

			// For example, MSSQL gives
			// "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.MSSQL." and the table
			// script becomes "...Resources.MSSQL.ppaMsOfficeDoc.Table.sql". The resource names
			// must keep this folder layout for both databases.
			sSqlObjectValue = "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources." + sSqlHeaderStr + ".";

			// Table Creations:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "ppaMsOfficeDoc.Table.sql"));

            // Views
            FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "AlbeNix.Archiver.Data.DOC.View.sql"));
            // The three view scripts are added as DOC, PP and XLS, right after the table script
            // and ahead of all search procedures. Their nodes therefore precede every procedure
            // node in the resulting document.
            FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "AlbeNix.Archiver.Data.PP.View.sql"));
            // Each view file part carries its own dotted "AlbeNix.Archiver.Data." stem. In the
            // full name that stem sits after the database segment, so the name contains the
            // product word twice, once in the fixed prefix and once here.
            FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "AlbeNix.Archiver.Data.XLS.View.sql"));

			// AdvancedSearch Stored Procedures:
			// Author:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Author.C.sql"));
			// Each of the nine field groups adds six scripts with the suffixes C, DNC, DNEW,
			// DNSWT, EW and SWT, always in that order except in the Status group. The position of
			// a group here decides only where its six nodes appear among the procedure nodes in
			// the document.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Author.DNC.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Author.DNEW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Author.DNSWT.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Author.EW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Author.SWT.sql"));
			// Category:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Category.C.sql"));
			// With MSSQL, this line asks Get for
			// "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.MSSQL.PPA.Search.Advanced.Criteria.Office.Category.DNC.sql".
			// With MYSQL, only the MSSQL segment changes to MYSQL.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Category.DNC.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Category.DNEW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Category.DNSWT.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Category.EW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Category.SWT.sql"));
			// Comments:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Comments.C.sql"));
			// The Comments scripts share the stem "PPA.Search.Advanced.Criteria.Office.Comments"
			// with the procedure names that the COMMENTS search elements for TXT, XLS and PP name
			// further down.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Comments.DNC.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Comments.DNEW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Comments.DNSWT.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Comments.EW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Comments.SWT.sql"));
			// Comapny:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Company.C.sql"));
			// Company, like every other group, differs from its neighbours only in the field word
			// inside the file part. A changed letter there changes the resource name that Get is
			// asked for.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Company.DNC.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Company.DNEW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Company.DNSWT.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Company.EW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Company.SWT.sql"));
			// Keywords:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Keywords.C.sql"));
			// Keywords scripts use the "Office.Keywords" stem, the same stem as the criteria of
			// the KEYWORDS search elements defined later for TXT, XLS and PP.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Keywords.DNC.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Keywords.DNEW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Keywords.DNSWT.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Keywords.EW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Keywords.SWT.sql"));
			// Manager:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Manager.C.sql"));
			// Manager is the sixth group in the list, so its six scripts become procedure nodes 31
			// to 36, counted from the first Author script.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Manager.DNC.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Manager.DNEW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Manager.DNSWT.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Manager.EW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Manager.SWT.sql"));
			// Status:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Status.C.sql"));
			// Status adds DNSWT before DNEW, the reverse of the order used by the other eight
			// groups. Because list order becomes node order, these two Status nodes appear in the
			// document in the order shown here.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Status.DNC.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Status.DNSWT.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Status.DNEW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Status.EW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Status.SWT.sql"));
			// Subject:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Subject.C.sql"));
			// Subject follows Status; its six scripts again come in the usual C, DNC, DNEW, DNSWT,
			// EW, SWT order.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Subject.DNC.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Subject.DNEW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Subject.DNSWT.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Subject.EW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Subject.SWT.sql"));
			// Title:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Title.C.sql"));
			// Title is the last of the nine groups, so its six scripts are the final procedure
			// nodes before the two closing scripts.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Title.DNC.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Title.DNEW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Title.DNSWT.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Title.EW.sql"));
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Search.Advanced.Criteria.Office.Title.SWT.sql"));


			// General SQL Update Scripts:
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "AlbeNix.Archiver.MetaData.MsOfficeDoc.Store.sql"));
			// The store script and the update script close the list. They become the last two
			// script nodes, after every table, view and procedure script, so anything they rely on
			// has already been emitted earlier in the document.
			FullSQLList.Add(oSqlScriptMgr.Get(sSqlObjectValue + "PPA.Office.UpdateScripts.sql"));

			// Turns every collected script into XML in list order. The list always holds 60
			// entries when this loop starts, so the null branch below runs on the first pass and
			// the remaining 59 passes take the append branch.
			foreach (SqlResScript resScript in FullSQLList)
			{
				// A new record per pass means each serialization sees only the current script's
				// values.
				dbSqlList = new MetadataStorageScript();

				// The body is stored with encoding NONE. In this method it is copied from
				// ObjectBody without any transformation.
				dbSqlList.encoding = XmlValueEncodingTypeEnum.NONE;
				// The object name comes from the loaded resource record, not from the file part
				// used for the lookup.
				dbSqlList.objectname = resScript.ObjectName;
				// Every record produced by this loop carries replace = 0; no script is given a
				// different value here.
				dbSqlList.replace = 0;
				// SCRIPT receives the whole SQL text of the resource as one string.
				dbSqlList.SCRIPT = resScript.ObjectBody;
				// NOTSET is assigned before the parse so that it stays as the value whenever the
				// parse below fails. The record is still serialized in that case.
				dbSqlList.type = XmlScriptObjectTypeEnum.NOTSET;
				// Enum.Parse throws for a null ObjectType, for an empty one and for a name
				// matching no member. The empty catch treats all of these the same way. A purely
				// numeric string such as "3" parses without an exception even when no member has
				// that value, so the record then carries that number as its type.
				try
				{
					// type soll de Enummarator der Databasetypes sein
					// innerhalb der Resourceendatein ist Schreibweise in lower case ja eigentlich nicht zuläzzig, aber der Parser funktionert trotzdem :D
					// wenn der parse fehlschlägt, wird das Statement als None (NOT SET) exportiert
					dbSqlList.type = (XmlScriptObjectTypeEnum)Enum.Parse(typeof(XmlScriptObjectTypeEnum), resScript.ObjectType, true);
				}
				catch { }

				if (PluginDocu == null)
					PluginDocu = XMLExImp.ToDocument(typeof(MetadataStorageScript), dbSqlList);
				else
					PluginDocu.DocumentElement.AppendChild(PluginDocu.ImportNode(XMLExImp.ToNode(typeof(MetadataStorageScript), dbSqlList), true)); 
			}


            #region Xml erzeugen

            // The flag is the first entry after the scripts. Config.ExtractorName is passed twice,
            // as the first and as the third argument, with ExtractorFlagName between them. Because
            // the document goes in by ref, the helper may replace the reference, and every
            // following call then works on whatever this call left in PluginDocu.
            XmlClassUtils.CreateFlag(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorFlagName, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, ref PluginDocu);

            #region Languages

            // Each language text pairs a key with all translations that DatabaseLanguageResource
            // returns for that same key. The key string therefore appears twice on every line, and
            // both copies have to be changed together. "TEXT_DOCUMENT", for example, is also the
            // label key that the TXT document type passes further down.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TEXT_DOCUMENT", DatabaseLanguageResource.GetStringAllLanguages("TEXT_DOCUMENT"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "WORD_DOCUMENT", DatabaseLanguageResource.GetStringAllLanguages("WORD_DOCUMENT"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DOCX_DOCUMENT", DatabaseLanguageResource.GetStringAllLanguages("DOCX_DOCUMENT"),ref PluginDocu);
            // EXCEL_SPREADSHEET and POWERPOINT_PRESENTATION are the label keys that the XLS and PP
            // document types pass to CreateDocumentType below.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "EXCEL_SPREADSHEET", DatabaseLanguageResource.GetStringAllLanguages("EXCEL_SPREADSHEET"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "POWERPOINT_PRESENTATION", DatabaseLanguageResource.GetStringAllLanguages("POWERPOINT_PRESENTATION"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "EMPTY", DatabaseLanguageResource.GetStringAllLanguages("EMPTY"),ref PluginDocu);
            // NAME, LOCATION, OWNER and SIZE are keys that the column and element calls below
            // refer to by the same string. OWNER and NAME, for instance, each serve as a
            // list-column caption and as a search-element name.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", DatabaseLanguageResource.GetStringAllLanguages("NAME"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LOCATION", DatabaseLanguageResource.GetStringAllLanguages("LOCATION"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE", DatabaseLanguageResource.GetStringAllLanguages("SIZE"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", DatabaseLanguageResource.GetStringAllLanguages("OWNER"),ref PluginDocu);
            // TITLE, SUBJECT, AUTHOR, MANAGER, COMPANY, CATEGORY, KEYWORDS and COMMENTS are also
            // the names of the Office search elements created below for TXT, XLS and PP. Renaming
            // one of these keys without the matching element name would separate the element from
            // its text.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", DatabaseLanguageResource.GetStringAllLanguages("TITLE"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", DatabaseLanguageResource.GetStringAllLanguages("SUBJECT"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", DatabaseLanguageResource.GetStringAllLanguages("AUTHOR"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", DatabaseLanguageResource.GetStringAllLanguages("MANAGER"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", DatabaseLanguageResource.GetStringAllLanguages("COMPANY"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", DatabaseLanguageResource.GetStringAllLanguages("CATEGORY"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "STATUS", DatabaseLanguageResource.GetStringAllLanguages("STATUS"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", DatabaseLanguageResource.GetStringAllLanguages("KEYWORDS"),ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", DatabaseLanguageResource.GetStringAllLanguages("COMMENTS"),ref PluginDocu);
            // LABELS, plural, is a separate key from LABEL. LABEL is added further down and is the
            // one the LABEL search elements name.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABELS", DatabaseLanguageResource.GetStringAllLanguages("LABELS"),ref PluginDocu);

            // The _COLON keys are the captions of the detail columns at positions 8 to 21 in each
            // column set. OWNER_COLON, for example, captions position 8 in all four sets.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER_COLON", DatabaseLanguageResource.GetStringAllLanguages("OWNER_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PRIORITY_COLON", DatabaseLanguageResource.GetStringAllLanguages("PRIORITY_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "IMPORTANCE_COLON", DatabaseLanguageResource.GetStringAllLanguages("IMPORTANCE_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "FROM_COLON", DatabaseLanguageResource.GetStringAllLanguages("FROM_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TO_COLON", DatabaseLanguageResource.GetStringAllLanguages("TO_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CC_COLON", DatabaseLanguageResource.GetStringAllLanguages("CC_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT_COLON", DatabaseLanguageResource.GetStringAllLanguages("SUBJECT_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME_COLON", DatabaseLanguageResource.GetStringAllLanguages("NAME_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LOCATION_COLON", DatabaseLanguageResource.GetStringAllLanguages("LOCATION_COLON"), ref PluginDocu);
            // DATE_CREATED_COLON and DATE_MODIFIED_COLON caption the detail columns at positions
            // 11 and 12, both of which are declared System.DateTime with format "g".
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED_COLON", DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED_COLON", DatabaseLanguageResource.GetStringAllLanguages("DATE_MODIFIED_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_SENT_COLON", DatabaseLanguageResource.GetStringAllLanguages("DATE_SENT_COLON"), ref PluginDocu);
            // SIZE_COLON captions position 13, the sizeInBytes column that names
            // FileSizeFormatProvider.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_COLON", DatabaseLanguageResource.GetStringAllLanguages("SIZE_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DIGITALLY_SIGNED_COLON", DatabaseLanguageResource.GetStringAllLanguages("DIGITALLY_SIGNED_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ENCRYPTED_COLON", DatabaseLanguageResource.GetStringAllLanguages("ENCRYPTED_COLON"), ref PluginDocu);
            // TITLE_COLON through COMMENTS_COLON caption positions 14 and 16 to 21 in the order
            // listed here. SUBJECT_COLON, added earlier in this block, takes position 15 between
            // TITLE and AUTHOR.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE_COLON", DatabaseLanguageResource.GetStringAllLanguages("TITLE_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR_COLON", DatabaseLanguageResource.GetStringAllLanguages("AUTHOR_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER_COLON", DatabaseLanguageResource.GetStringAllLanguages("MANAGER_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY_COLON", DatabaseLanguageResource.GetStringAllLanguages("COMPANY_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY_COLON", DatabaseLanguageResource.GetStringAllLanguages("CATEGORY_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS_COLON", DatabaseLanguageResource.GetStringAllLanguages("KEYWORDS_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS_COLON", DatabaseLanguageResource.GetStringAllLanguages("COMMENTS_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENT_COLON", DatabaseLanguageResource.GetStringAllLanguages("COMMENT_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "READ_RECEIPT_REQUEST_COLON", DatabaseLanguageResource.GetStringAllLanguages("READ_RECEIPT_REQUEST_COLON"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DELIVERY_RECEIPT_REQUEST_COLON", DatabaseLanguageResource.GetStringAllLanguages("DELIVERY_RECEIPT_REQUEST_COLON"), ref PluginDocu);

            // SIZE_KB names the size search element. Its two criteria use AT_LEAST and AT_MOST,
            // which are added a few lines below in this same block.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", DatabaseLanguageResource.GetStringAllLanguages("SIZE_KB"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", DatabaseLanguageResource.GetStringAllLanguages("CONTENT"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", DatabaseLanguageResource.GetStringAllLanguages("DATE_MODIFIED"), ref PluginDocu);
            // LABEL, not LABELS, is the key the LABEL search elements use.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", DatabaseLanguageResource.GetStringAllLanguages("LABEL"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_GROUP", DatabaseLanguageResource.GetStringAllLanguages("ACCESSIBLE_FOR_GROUP"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", DatabaseLanguageResource.GetStringAllLanguages("ACCESSIBLE_FOR_AUDITOR"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", DatabaseLanguageResource.GetStringAllLanguages("MARKED_FOR_DELETION_FROM_ARCHIVE"), ref PluginDocu);
            // From here to DOES_NOT_END_WITH come the operator keys. Each CreateSearchCriteria
            // call below names one of them as its criterion, such as AT_LEAST for SIZE_KB or
            // IS_AFTER for the date elements, so these strings have to match exactly.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "GREATER_THAN", DatabaseLanguageResource.GetStringAllLanguages("GREATER_THAN"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LESS_THAN", DatabaseLanguageResource.GetStringAllLanguages("LESS_THAN"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AT_LEAST", DatabaseLanguageResource.GetStringAllLanguages("AT_LEAST"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AT_MOST", DatabaseLanguageResource.GetStringAllLanguages("AT_MOST"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTAINS", DatabaseLanguageResource.GetStringAllLanguages("CONTAINS"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DOES_NOT_CONTAIN", DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_CONTAIN"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "EQUALS", DatabaseLanguageResource.GetStringAllLanguages("EQUALS"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "IS_AFTER", DatabaseLanguageResource.GetStringAllLanguages("IS_AFTER"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "IS_BEFORE", DatabaseLanguageResource.GetStringAllLanguages("IS_BEFORE"), ref PluginDocu);
            // YES and NO are the only two criteria of the boolean elements ACCESSIBLE_FOR_AUDITOR
            // and MARKED_FOR_DELETION_FROM_ARCHIVE.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "YES", DatabaseLanguageResource.GetStringAllLanguages("YES"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NO", DatabaseLanguageResource.GetStringAllLanguages("NO"), ref PluginDocu);
            // The four start and end operators are the criteria numbered 4 to 7 in every string
            // element below. CONTAINS and DOES_NOT_CONTAIN, added above, take 0 and 1.
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "STARTS_WITH", DatabaseLanguageResource.GetStringAllLanguages("STARTS_WITH"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DOES_NOT_START_WITH", DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_START_WITH"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ENDS_WITH", DatabaseLanguageResource.GetStringAllLanguages("ENDS_WITH"), ref PluginDocu);
            XmlClassUtils.AddLanguageText(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DOES_NOT_END_WITH", DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_END_WITH"), ref PluginDocu);
            #endregion

            #region Document Types
            // TXT is registered first, with TEXT_DOCUMENT as its label and the TXT icon and image
            // IDs. Its search procedures, sort source, sort condition and base view all come from
            // the _TXT members of Config. The five trailing arguments 0, true, true, true, 1 are
            // identical in all four CreateDocumentType calls of this method.
            XmlClassUtils.CreateDocumentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", "TEXT_DOCUMENT", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.TXTIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.TXTImageID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SimpleSearchStoredProcedureName_TXT, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.AdvSearchStoredProcedureName_TXT, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.GetChildrenStoredProcedureName, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SortColumnTableSource_TXT, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SortColumnTableSourceCondition_TXT, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.BaseViewName_TXT, 0, true, true, true, 1, ref PluginDocu);
            // Content types attach to a document type by its key string, so "TXT" here must equal
            // the key passed to CreateDocumentType above. Both the MIME type and the bare
            // extension are registered as separate entries, e.g. "text/plain" and ".txt".
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", "text/plain", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.TXTIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.TXTImageID, ref PluginDocu);
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", ".txt", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.TXTIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.TXTImageID, ref PluginDocu);
            // The Word MIME types and the .doc, .docx, .dot and .dotx extensions also attach to
            // TXT. They carry the DOC icon and image IDs rather than the TXT ones, so Word content
            // is filed under TXT with its own icon pair.
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", "application/vnd.ms-word", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", "application/vnd.openxmlformats-officedocument.wordprocessingml.document", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", "application/vnd.openxmlformats-officedocument.wordprocessingml.template", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", "application/vnd.ms-word.document.macroEnabled.12", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", "application/vnd.ms-word.template.macroEnabled.12", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);
            // Nine Word entries repeat the DOC icon pair, five MIME types and four extensions.
            // Changing the Word icon means editing each of them; RTF below uses the same pair as
            // well.
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", ".doc", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", ".docx", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", ".dot", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TXT", ".dotx", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);

            // RTF reuses TXT's simple and advanced search procedures, its sort source and its base
            // view. It differs only in its label key, the DOC icon pair and
            // SortColumnTableSourceCondition_RTF. GetChildrenStoredProcedureName is shared by all
            // four types.
            XmlClassUtils.CreateDocumentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "RTF", "RTF_DOCUMENT", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SimpleSearchStoredProcedureName_TXT, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.AdvSearchStoredProcedureName_TXT, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.GetChildrenStoredProcedureName, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SortColumnTableSource_TXT, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SortColumnTableSourceCondition_RTF, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.BaseViewName_TXT, 0, true, true, true, 1, ref PluginDocu);
            // RTF gets exactly two content types, one MIME type and one extension.
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "RTF", "application/rtf", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);
            XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "RTF", ".rtf", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.DOCImageID, ref PluginDocu);


            // Result columns for RTF. Positions 0 to 5 form the list columns, whose widths 10%,
            // 10%, 25%, 20%, 10% and 20% add up to 95%. The lower-case name after the type string,
            // "user" here, is the same for a field in both ranges: OWNER at 0 and OWNER_COLON at 8
            // both pass "user".
            XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 0, "OWNER", "System.String", "user", "RTF", "", "", false, "", "", "", true, true, "10%", true, ref PluginDocu);
			// NAME names NameFormatProvider in "Type,Assembly" form and passes "$documentTypeID$"
			// as its format argument. LOCATION and SIZE name their providers the same way, while
			// the other columns leave the provider argument empty.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 1, "NAME", "System.String", "name", "RTF", "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, true, "10%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 2, "LOCATION", "System.String", "location", "RTF", "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "25%", true, ref PluginDocu);
			// "g" is the .NET general date pattern with short time. For example, a dateCreated of
			// 5 March 2020, 14:30 would show as 05.03.2020 14:30 under a German culture.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 3, "DATE", "System.DateTime", "dateCreated", "RTF", "", "g", false, "", "", "", true, true, "20%", false, ref PluginDocu);
			// SIZE is declared System.Int32 over sizeInBytes and leaves the display of the number
			// to FileSizeFormatProvider.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 4, "SIZE", "System.Int32", "sizeInBytes", "RTF", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "10%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 5, "TYPE", "System.String", "documentTypeID", "RTF", "", "g", false, "", "", "", true, true, "20%", false, ref PluginDocu);

			// Detail columns start at position 8, so the numbering jumps from 5 to 8. They differ
			// from the list columns in the flag just before the width, false instead of true, and
			// every one of them is "70%" wide.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 8, "OWNER_COLON", "System.String", "user", "RTF", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 9, "NAME_COLON", "System.String", "name", "RTF", "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 10, "LOCATION_COLON", "System.String", "location", "RTF", "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			// In the RTF, TXT and PP sets, the date and size columns pass false as their final
			// argument, while string columns pass true. XLS departs from this for its detail date
			// and size columns.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 11, "DATE_CREATED_COLON", "System.DateTime", "dateCreated", "RTF", "", "g", false, "", "", "", true, false, "70%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 12, "DATE_MODIFIED_COLON", "System.DateTime", "dateModified", "RTF", "", "g", false, "", "", "", true, false, "70%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 13, "SIZE_COLON", "System.Int32", "sizeInBytes", "RTF", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", false, ref PluginDocu);
			// TITLE_COLON to COMMENTS_COLON read title, subject, author, manager, company,
			// category, keywords and comments, one position each from 14 to 21.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 14, "TITLE_COLON", "System.String", "title", "RTF", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 15, "SUBJECT_COLON", "System.String", "subject", "RTF", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 16, "AUTHOR_COLON", "System.String", "author", "RTF", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 17, "MANAGER_COLON", "System.String", "manager", "RTF", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 18, "COMPANY_COLON", "System.String", "company", "RTF", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 19, "CATEGORY_COLON", "System.String", "category", "RTF", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 20, "KEYWORDS_COLON", "System.String", "keywords", "RTF", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 21, "COMMENTS_COLON", "System.String", "comments", "RTF", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);

			// The TXT set holds the same 20 columns as RTF, argument for argument, apart from the
			// document-type key. The four sets are written out separately, so a column change
			// applies only to the sets in which it is made.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 0, "OWNER", "System.String", "user", "TXT", "", "", false, "", "", "", true, true, "10%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 1, "NAME", "System.String", "name", "TXT", "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, true, "10%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 2, "LOCATION", "System.String", "location", "TXT", "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "25%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 3, "DATE", "System.DateTime", "dateCreated", "TXT", "", "g", false, "", "", "", true, true, "20%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 4, "SIZE", "System.Int32", "sizeInBytes", "TXT", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "10%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 5, "TYPE", "System.String", "documentTypeID", "TXT", "", "g", false, "", "", "", true, true, "20%", false, ref PluginDocu);

			// TXT detail columns 8 to 21 use the same captions, types, names and flags as the RTF
			// ones above.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 8, "OWNER_COLON", "System.String", "user", "TXT", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 9, "NAME_COLON", "System.String", "name", "TXT", "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 10, "LOCATION_COLON", "System.String", "location", "TXT", "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 11, "DATE_CREATED_COLON", "System.DateTime", "dateCreated", "TXT", "", "g", false, "", "", "", true, false, "70%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 12, "DATE_MODIFIED_COLON", "System.DateTime", "dateModified", "TXT", "", "g", false, "", "", "", true, false, "70%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 13, "SIZE_COLON", "System.Int32", "sizeInBytes", "TXT", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 14, "TITLE_COLON", "System.String", "title", "TXT", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 15, "SUBJECT_COLON", "System.String", "subject", "TXT", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 16, "AUTHOR_COLON", "System.String", "author", "TXT", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 17, "MANAGER_COLON", "System.String", "manager", "TXT", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 18, "COMPANY_COLON", "System.String", "company", "TXT", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 19, "CATEGORY_COLON", "System.String", "category", "TXT", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 20, "KEYWORDS_COLON", "System.String", "keywords", "TXT", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 21, "COMMENTS_COLON", "System.String", "comments", "TXT", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);

			// AAA_SELECT_CONDITION is the first TXT search element. It is declared with type
			// "NONE" and a single space instead of a procedure name, and no criteria follow it.
			// RTF has columns above but no search elements or criteria at all.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AAA_SELECT_CONDITION", "NONE", "TXT", " ", false, 1, ref PluginDocu);
			// Each element is followed by its criteria. A criterion names the element, the
			// document type, an operator key, a procedure name, the flag true and an ordinal.
			// SIZE_KB numbers its criteria 1 and 2, not 0 and 1.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", "System.Int32", "TXT", "PPA.Search.Advanced.Criteria.Common.Size", false, 1, ref PluginDocu);
			// AT_LEAST maps to the procedure name ending ".Size.AL" with ordinal 1, and AT_MOST
			// below maps to ".Size.AM" with ordinal 2.
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", "TXT", "AT_LEAST", "PPA.Search.Advanced.Criteria.Common.Size.AL", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", "TXT", "AT_MOST", "PPA.Search.Advanced.Criteria.Common.Size.AM", true, 2, ref PluginDocu);

            // String elements number their criteria 0, 1, 4, 5, 6, 7: CONTAINS and
            // DOES_NOT_CONTAIN take 0 and 1, and the four start and end operators take 4 to 7. The
            // procedure suffix follows the operator, e.g. STARTS_WITH ends in ".SW" and
            // DOES_NOT_END_WITH in ".DNEW".
            XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Common.Name", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Name.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Name.DNC", true, 1, ref PluginDocu);
			// STARTS_WITH has ordinal 4, so within NAME the numbers 2 and 3 are left out between
			// DOES_NOT_CONTAIN and this criterion.
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Name.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Name.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Name.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Name.DNEW", true, 7, ref PluginDocu);

			// CONTENT offers only CONTAINS with ordinal 0 and DOES_NOT_CONTAIN with ordinal 1.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Common.Content", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Content.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Content.DNC", true, 1, ref PluginDocu);

			// Date elements use EQUALS 0, IS_AFTER 1 and IS_BEFORE 2, with the procedure suffixes
			// .E, .IA and .IB.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "System.DateTime", "TXT", "PPA.Search.Advanced.Criteria.Common.DateCreated", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "TXT", "EQUALS", "PPA.Search.Advanced.Criteria.Common.DateCreated.E", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "TXT", "IS_AFTER", "PPA.Search.Advanced.Criteria.Common.DateCreated.IA", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "TXT", "IS_BEFORE", "PPA.Search.Advanced.Criteria.Common.DateCreated.IB", true, 2, ref PluginDocu);

			// DATE_MODIFIED mirrors DATE_CREATED, pointing to procedures under Common.DateModified
			// instead.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "System.DateTime", "TXT", "PPA.Search.Advanced.Criteria.Common.DateModified", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "TXT", "EQUALS", "PPA.Search.Advanced.Criteria.Common.DateModified.E", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "TXT", "IS_AFTER", "PPA.Search.Advanced.Criteria.Common.DateModified.IA", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "TXT", "IS_BEFORE", "PPA.Search.Advanced.Criteria.Common.DateModified.IB", true, 2, ref PluginDocu);

			// OWNER has the full six string operators, with procedures under Common.Owner.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Common.Owner", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Owner.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Owner.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNEW", true, 7, ref PluginDocu);

			// LABEL is the only element in each set that passes true as the second-to-last
			// argument; every other element passes false there.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Common.Label", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Label.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Label.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNEW", true, 7, ref PluginDocu);

			// The two boolean elements pass 8 as their last argument where all other elements pass
			// 1, and they offer only YES with ordinal 0 and NO with ordinal 1.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "System.Boolean", "TXT", "PPA.Search.Advanced.Criteria.Common.Auditor", false, 8, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "TXT", "YES", "PPA.Search.Advanced.Criteria.Common.Auditor.Y", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "TXT", "NO", "PPA.Search.Advanced.Criteria.Common.Auditor.N", true, 1, ref PluginDocu);

			// MARKED_FOR_DELETION_FROM_ARCHIVE points to procedures under Common.DateExpired. The
			// element name and the procedure stem are independent strings, so renaming one does
			// not rename the other.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "System.Boolean", "TXT", "PPA.Search.Advanced.Criteria.Common.DateExpired", false, 8, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "TXT", "YES", "PPA.Search.Advanced.Criteria.Common.DateExpired.Y", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "TXT", "NO", "PPA.Search.Advanced.Criteria.Common.DateExpired.N", true, 1, ref PluginDocu);

			// From TITLE on, the procedures sit under "PPA.Search.Advanced.Criteria.Office", the
			// same stem as the procedure scripts loaded at the start of the method. The elements
			// above use the "Common" stem, which none of the loaded resources carries.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Office.Title", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Title.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Title.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Title.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Title.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Title.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Title.DNEW", true, 7, ref PluginDocu);

			// Every Office element lists the same six operators in the same order with the same
			// ordinals. SUBJECT's block differs from TITLE's only in the field name and the
			// procedure stem.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Office.Subject", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Subject.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Subject.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.DNEW", true, 7, ref PluginDocu);

			// For example, the AUTHOR STARTS_WITH criterion names
			// "PPA.Search.Advanced.Criteria.Office.Author.SW" with ordinal 4.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Office.Author", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Author.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Author.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Author.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Author.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Author.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Author.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Office.Manager", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Manager.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Manager.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Office.Company", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Company.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Company.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Company.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Company.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Company.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Company.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Office.Category", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Category.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Category.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Category.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Category.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Category.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Category.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Office.Keywords", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Keywords.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Keywords.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.DNEW", true, 7, ref PluginDocu);

			// COMMENTS closes the TXT elements. The next call starts the XLS type, whose blocks
			// repeat this TXT layout.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "System.String", "TXT", "PPA.Search.Advanced.Criteria.Office.Comments", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "TXT", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Comments.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "TXT", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Comments.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "TXT", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "TXT", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "TXT", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "TXT", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.DNEW", true, 7, ref PluginDocu);

			// XLS uses its own _XLS procedures, sort source, sort condition and base view, with
			// the XLS icon and image IDs. Only GetChildrenStoredProcedureName is shared with the
			// other types.
			XmlClassUtils.CreateDocumentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "XLS", "EXCEL_SPREADSHEET", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSImageID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SimpleSearchStoredProcedureName_XLS, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.AdvSearchStoredProcedureName_XLS, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.GetChildrenStoredProcedureName, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SortColumnTableSource_XLS, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SortColumnTableSourceCondition_XLS, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.BaseViewName_XLS, 0, true, true, true, 1, ref PluginDocu);
			// Binary, macro-enabled and Open XML spreadsheet MIME types and their template
			// variants all attach to XLS with the same icon pair.
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "XLS", "application/vnd.ms-excel", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "XLS", "application/vnd.ms-excel.sheet.macroEnabled.12", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "XLS", "application/vnd.ms-excel.sheet.binary.macroEnabled.12", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "XLS", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "XLS", "application/vnd.ms-excel.template.macroEnabled.12", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "XLS", "application/vnd.openxmlformats-officedocument.spreadsheetml.template", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSImageID, ref PluginDocu);
			// Only .xls and .xlsx are registered as extensions for XLS.
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "XLS", ".xls", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "XLS", ".xlsx", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.XLSImageID, ref PluginDocu);

			// The XLS list columns 0 to 5 match the other sets, including the 95% total width.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 0, "OWNER", "System.String", "user", "XLS", "", "", false, "", "", "", true, true, "10%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 1, "NAME", "System.String", "name", "XLS", "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, true, "10%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 2, "LOCATION", "System.String", "location", "XLS", "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "25%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 3, "DATE", "System.DateTime", "dateCreated", "XLS", "", "g", false, "", "", "", true, true, "20%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 4, "SIZE", "System.Int32", "sizeInBytes", "XLS", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "10%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 5, "TYPE", "System.String", "documentTypeID", "XLS", "", "g", false, "", "", "", true, true, "20%", false, ref PluginDocu);

			// XLS detail columns use the same captions and data names as the other sets.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 8, "OWNER_COLON", "System.String", "user", "XLS", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 9, "NAME_COLON", "System.String", "name", "XLS", "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 10, "LOCATION_COLON", "System.String", "location", "XLS", "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			// In the XLS set, DATE_CREATED_COLON, DATE_MODIFIED_COLON and SIZE_COLON pass true as
			// their final argument, where the other three sets pass false for these columns. The
			// XLS list columns at positions 3 and 4 still pass false.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 11, "DATE_CREATED_COLON", "System.DateTime", "dateCreated", "XLS", "", "g", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 12, "DATE_MODIFIED_COLON", "System.DateTime", "dateModified", "XLS", "", "g", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 13, "SIZE_COLON", "System.Int32", "sizeInBytes", "XLS", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 14, "TITLE_COLON", "System.String", "title", "XLS", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 15, "SUBJECT_COLON", "System.String", "subject", "XLS", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 16, "AUTHOR_COLON", "System.String", "author", "XLS", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 17, "MANAGER_COLON", "System.String", "manager", "XLS", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 18, "COMPANY_COLON", "System.String", "company", "XLS", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 19, "CATEGORY_COLON", "System.String", "category", "XLS", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 20, "KEYWORDS_COLON", "System.String", "keywords", "XLS", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 21, "COMMENTS_COLON", "System.String", "comments", "XLS", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);

			// The XLS element and criteria block repeats the TXT block with "XLS" as the key, in
			// the same order and with the same ordinals and procedure names. A criterion change
			// has to be made in the TXT, XLS and PP blocks separately.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AAA_SELECT_CONDITION", "NONE", "XLS", " ", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", "System.Int32", "XLS", "PPA.Search.Advanced.Criteria.Common.Size", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", "XLS", "AT_LEAST", "PPA.Search.Advanced.Criteria.Common.Size.AL", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", "XLS", "AT_MOST", "PPA.Search.Advanced.Criteria.Common.Size.AM", true, 2, ref PluginDocu);

			// NAME for XLS uses the same Common.Name procedures as TXT and PP.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Common.Name", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Name.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Name.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Name.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Name.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Name.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Name.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Common.Content", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Content.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Content.DNC", true, 1, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "System.DateTime", "XLS", "PPA.Search.Advanced.Criteria.Common.DateCreated", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "XLS", "EQUALS", "PPA.Search.Advanced.Criteria.Common.DateCreated.E", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "XLS", "IS_AFTER", "PPA.Search.Advanced.Criteria.Common.DateCreated.IA", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "XLS", "IS_BEFORE", "PPA.Search.Advanced.Criteria.Common.DateCreated.IB", true, 2, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "System.DateTime", "XLS", "PPA.Search.Advanced.Criteria.Common.DateModified", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "XLS", "EQUALS", "PPA.Search.Advanced.Criteria.Common.DateModified.E", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "XLS", "IS_AFTER", "PPA.Search.Advanced.Criteria.Common.DateModified.IA", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "XLS", "IS_BEFORE", "PPA.Search.Advanced.Criteria.Common.DateModified.IB", true, 2, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Common.Owner", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Owner.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Owner.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNEW", true, 7, ref PluginDocu);

			// LABEL again passes true as the second-to-last argument, as in the TXT set.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Common.Label", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Label.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Label.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNEW", true, 7, ref PluginDocu);

			// The boolean auditor element passes 8 as its last argument here too.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "System.Boolean", "XLS", "PPA.Search.Advanced.Criteria.Common.Auditor", false, 8, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "XLS", "YES", "PPA.Search.Advanced.Criteria.Common.Auditor.Y", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "XLS", "NO", "PPA.Search.Advanced.Criteria.Common.Auditor.N", true, 1, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "System.Boolean", "XLS", "PPA.Search.Advanced.Criteria.Common.DateExpired", false, 8, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "XLS", "YES", "PPA.Search.Advanced.Criteria.Common.DateExpired.Y", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "XLS", "NO", "PPA.Search.Advanced.Criteria.Common.DateExpired.N", true, 1, ref PluginDocu);

			// The XLS Office elements from TITLE to COMMENTS use the Office stem, with ordinals 0,
			// 1, 4, 5, 6, 7.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Office.Title", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Title.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Title.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Title.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Title.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Title.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Title.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Office.Subject", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Subject.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Subject.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Office.Author", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Author.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Author.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Author.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Author.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Author.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Author.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Office.Manager", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Manager.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Manager.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Office.Company", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Company.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Company.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Company.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Company.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Company.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Company.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Office.Category", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Category.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Category.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Category.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Category.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Category.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Category.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Office.Keywords", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Keywords.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Keywords.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.DNEW", true, 7, ref PluginDocu);

			// COMMENTS closes the XLS elements; the PP type starts with the next call.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "System.String", "XLS", "PPA.Search.Advanced.Criteria.Office.Comments", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "XLS", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Comments.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "XLS", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Comments.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "XLS", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "XLS", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "XLS", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "XLS", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.DNEW", true, 7, ref PluginDocu);

			// PP uses its own _PP procedures, sort source, sort condition and base view, with the
			// PP icon and image IDs. The trailing 0, true, true, true, 1 match the other three
			// types.
			XmlClassUtils.CreateDocumentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", "POWERPOINT_PRESENTATION", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SimpleSearchStoredProcedureName_PP, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.AdvSearchStoredProcedureName_PP, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.GetChildrenStoredProcedureName, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SortColumnTableSource_PP, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.SortColumnTableSourceCondition_PP, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.BaseViewName_PP, 0, true, true, true, 1, ref PluginDocu);
			// PP attaches template, add-in, slideshow and presentation MIME types, in both
			// macro-enabled and Open XML forms, followed by four extensions.
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", "application/vnd.ms-powerpoint.template.macroEnabled.12", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", "application/vnd.openxmlformats-officedocument.presentationml.template", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", "application/vnd.ms-powerpoint.addin.macroEnabled.12", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", "application/vnd.ms-powerpoint.slideshow.macroEnabled.12", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", "application/vnd.openxmlformats-officedocument.presentationml.slideshow", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", "application/vnd.ms-powerpoint.presentation.macroEnabled.12", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", "application/vnd.openxmlformats-officedocument.presentationml.presentation", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			// The extensions .ppt, .pptx, .pps and .ppsx all attach to PP with the PP icon pair.
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", ".ppt", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", ".pptx", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", ".pps", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);
			XmlClassUtils.CreateContentType(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "PP", ".ppsx", QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPIconID, QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.PPImageID, ref PluginDocu);

			// PP list columns 0 to 5 repeat the RTF and TXT layout.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 0, "OWNER", "System.String", "user", "PP", "", "", false, "", "", "", true, true, "10%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 1, "NAME", "System.String", "name", "PP", "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, true, "10%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 2, "LOCATION", "System.String", "location", "PP", "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "25%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 3, "DATE", "System.DateTime", "dateCreated", "PP", "", "g", false, "", "", "", true, true, "20%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 4, "SIZE", "System.Int32", "sizeInBytes", "PP", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "10%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 5, "TYPE", "System.String", "documentTypeID", "PP", "", "g", false, "", "", "", true, true, "20%", false, ref PluginDocu);

			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 8, "OWNER_COLON", "System.String", "user", "PP", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 9, "NAME_COLON", "System.String", "name", "PP", "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data", "$documentTypeID$", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 10, "LOCATION_COLON", "System.String", "location", "PP", "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			// The PP date and size detail columns pass false as their final argument, as RTF and
			// TXT do.
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 11, "DATE_CREATED_COLON", "System.DateTime", "dateCreated", "PP", "", "g", false, "", "", "", true, false, "70%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 12, "DATE_MODIFIED_COLON", "System.DateTime", "dateModified", "PP", "", "g", false, "", "", "", true, false, "70%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 13, "SIZE_COLON", "System.Int32", "sizeInBytes", "PP", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", false, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 14, "TITLE_COLON", "System.String", "title", "PP", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 15, "SUBJECT_COLON", "System.String", "subject", "PP", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 16, "AUTHOR_COLON", "System.String", "author", "PP", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 17, "MANAGER_COLON", "System.String", "manager", "PP", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 18, "COMPANY_COLON", "System.String", "company", "PP", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 19, "CATEGORY_COLON", "System.String", "category", "PP", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 20, "KEYWORDS_COLON", "System.String", "keywords", "PP", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);
			XmlClassUtils.CreateSearchColumn(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, 21, "COMMENTS_COLON", "System.String", "comments", "PP", "", "", false, "", "", "", true, false, "70%", true, ref PluginDocu);

			// The PP element block repeats the TXT and XLS blocks with "PP" as the key, starting
			// again with AAA_SELECT_CONDITION and its single-space procedure name.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AAA_SELECT_CONDITION", "NONE", "PP", " ", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", "System.Int32", "PP", "PPA.Search.Advanced.Criteria.Common.Size", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", "PP", "AT_LEAST", "PPA.Search.Advanced.Criteria.Common.Size.AL", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SIZE_KB", "PP", "AT_MOST", "PPA.Search.Advanced.Criteria.Common.Size.AM", true, 2, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "System.String", "PP", "PPA.Search.Advanced.Criteria.Common.Name", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Name.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Name.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Name.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Name.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Name.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "NAME", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Name.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", "System.String", "PP", "PPA.Search.Advanced.Criteria.Common.Content", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Content.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CONTENT", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Content.DNC", true, 1, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "System.DateTime", "PP", "PPA.Search.Advanced.Criteria.Common.DateCreated", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "PP", "EQUALS", "PPA.Search.Advanced.Criteria.Common.DateCreated.E", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "PP", "IS_AFTER", "PPA.Search.Advanced.Criteria.Common.DateCreated.IA", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_CREATED", "PP", "IS_BEFORE", "PPA.Search.Advanced.Criteria.Common.DateCreated.IB", true, 2, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "System.DateTime", "PP", "PPA.Search.Advanced.Criteria.Common.DateModified", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "PP", "EQUALS", "PPA.Search.Advanced.Criteria.Common.DateModified.E", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "PP", "IS_AFTER", "PPA.Search.Advanced.Criteria.Common.DateModified.IA", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "DATE_MODIFIED", "PP", "IS_BEFORE", "PPA.Search.Advanced.Criteria.Common.DateModified.IB", true, 2, ref PluginDocu);

			// OWNER for PP points to the Common.Owner procedures.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "System.String", "PP", "PPA.Search.Advanced.Criteria.Common.Owner", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Owner.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Owner.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "OWNER", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "System.String", "PP", "PPA.Search.Advanced.Criteria.Common.Label", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Label.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Label.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "LABEL", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "System.Boolean", "PP", "PPA.Search.Advanced.Criteria.Common.Auditor", false, 8, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "PP", "YES", "PPA.Search.Advanced.Criteria.Common.Auditor.Y", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "PP", "NO", "PPA.Search.Advanced.Criteria.Common.Auditor.N", true, 1, ref PluginDocu);

			// Deletion marking uses the Common.DateExpired procedures here as well.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "System.Boolean", "PP", "PPA.Search.Advanced.Criteria.Common.DateExpired", false, 8, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "PP", "YES", "PPA.Search.Advanced.Criteria.Common.DateExpired.Y", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "PP", "NO", "PPA.Search.Advanced.Criteria.Common.DateExpired.N", true, 1, ref PluginDocu);

			// The PP Office elements start here, using the same Office stem as the SQL scripts.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "System.String", "PP", "PPA.Search.Advanced.Criteria.Office.Title", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Title.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Title.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Title.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Title.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Title.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "TITLE", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Title.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "System.String", "PP", "PPA.Search.Advanced.Criteria.Office.Subject", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Subject.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Subject.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "SUBJECT", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Subject.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "System.String", "PP", "PPA.Search.Advanced.Criteria.Office.Author", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Author.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Author.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Author.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Author.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Author.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "AUTHOR", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Author.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "System.String", "PP", "PPA.Search.Advanced.Criteria.Office.Manager", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Manager.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Manager.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "MANAGER", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Manager.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "System.String", "PP", "PPA.Search.Advanced.Criteria.Office.Company", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Company.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Company.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Company.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Company.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Company.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMPANY", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Company.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "System.String", "PP", "PPA.Search.Advanced.Criteria.Office.Category", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Category.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Category.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Category.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Category.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Category.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "CATEGORY", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Category.DNEW", true, 7, ref PluginDocu);

			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "System.String", "PP", "PPA.Search.Advanced.Criteria.Office.Keywords", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Keywords.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Keywords.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "KEYWORDS", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Keywords.DNEW", true, 7, ref PluginDocu);

			// COMMENTS is the last element of the PP set and the last entry the method adds to the
			// document.
			XmlClassUtils.CreateSearchElement(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "System.String", "PP", "PPA.Search.Advanced.Criteria.Office.Comments", false, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "PP", "CONTAINS", "PPA.Search.Advanced.Criteria.Office.Comments.C", true, 0, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "PP", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Office.Comments.DNC", true, 1, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "PP", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.SW", true, 4, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "PP", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.DNSW", true, 5, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "PP", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.EW", true, 6, ref PluginDocu);
			XmlClassUtils.CreateSearchCriteria(QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office.Config.ExtractorName, "COMMENTS", "PP", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Office.Comments.DNEW", true, 7, ref PluginDocu);

			#endregion
            #endregion



			// Returns the reference that the script loop created and every helper received by ref.
			// No try block surrounds the helper calls, so an exception from any of them reaches
			// the caller and no document is returned.
			return PluginDocu;
		}

        /// <summary>
        /// Seeds defaults only when Config.RegistryPath does not exist yet. If the path exists, no
        /// property is touched, so values already there are kept no matter how often this method
        /// runs.
        /// </summary>
        public static void RegisterExtractor()
        {
            // wenn der pfad in der registry noch nicht vorhanden ist, konfigurieren wir default werte
            if (!RegistryAccess.PathExists(Office.Config.RegistryPath))
            {
                Office.Config.ExtractorEnabled = true;
                // TimeSpan(0, 1, 0) means 0 hours, 1 minute and 0 seconds, a 60-second timeout.
                Office.Config.ExtractTimeout = new TimeSpan(0, 1, 0);
                // The counter starts at zero in the default configuration.
                Office.Config.ExtractedItemsNo = 0;
                // Debug is switched on in the default configuration.
                Office.Config.Debug = true;
            }
        }
	}
}
