/*
 * Builds the install description that Extractor.Load returns on StartAdding, and seeds default
 * registry settings the first time the extractor is registered.
 */
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver.Metadata.Extractors.PST;
using System.Xml;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
	static class Install
	{
		public static XmlDocument GetXmlLoadData( ComponentStorageDriveType driverTypeValue )
		{
			// Starts null and is passed by reference through each call in turn: flag, language
			// text, document type, then content types.
			XmlDocument xmlDocument = null;

			// flags
			XmlClassUtils.CreateFlag( Config.ExtractorName, Config.ExtractorFlagName, Config.ExtractorName, ref xmlDocument );

			// language
			XmlClassUtils.AddLanguageText( Config.ExtractorName, "PST_ARCHIVE", DatabaseLanguageResource.GetStringAllLanguages( "PST_ARCHIVE" ), ref xmlDocument );

			// types
			XmlClassUtils.CreateDocumentType( Config.ExtractorName, "PST", "PST_ARCHIVE", Config.PSTIconID, Config.PSTImageID, Config.SimpleSearchStoredProcedureName, Config.AdvSearchStoredProcedureName, Config.GetChildrenStoredProcedureName, Config.SortColumnTableSource, Config.SortColumnTableSourceCondition, Config.BaseViewName, 0, false, false, true, 1, ref xmlDocument );

			// contents
			XmlClassUtils.CreateContentType( Config.ExtractorName, "PST", "application/x-pst", Config.PSTIconID, Config.PSTImageID, ref xmlDocument );
			// The PST document type is registered under both its MIME type and its extension.
			XmlClassUtils.CreateContentType( Config.ExtractorName, "PST", ".pst", Config.PSTIconID, Config.PSTImageID, ref xmlDocument );

			return xmlDocument;
		}	

		public static void RegisterExtractor()
		{
			// Defaults are written only when the extractor's registry key is missing, so later
			// settings survive another StartAdding.
			if( !RegistryAccess.PathExists( Config.RegistryPath ) )
			{
				Config.ExtractorEnabled = true;
				Config.Debug = true;
				Config.ExtractedItemsNo = 0;
			}
		}
	}
}
