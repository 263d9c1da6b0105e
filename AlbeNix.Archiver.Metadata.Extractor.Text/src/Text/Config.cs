using System;
using System.IO;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors.Text
{
    /// <summary>
    /// Settings of the text/HTML extractor: registry values under Extractors\ExtractorName, the
    /// content filter from the archiver's directory object (cached until the object changes).
    /// </summary>
    public static class Config
    {
        public static readonly int ParameterCount = 0;
        private const string CONTENT_FILTER = "CONTENT_FILTER";

        public static readonly string regExtractorEnabledValueName = "Enabled";
        public static readonly string regExtractorExtractTimeout = "Timeout";
        public static readonly string regExtractorExtractedItemsNo = "ExtractedItems";
        public static readonly string regExtractorExtractedContentMaxSize = "MaxSize";
        public static readonly string regExtractorExtractedContentSkipSize = "SkipSize";

        private static BufferedList bufferedList = new BufferedList();
        private static ADObjectMonitor adMonitor = null;
        private static ComponentStorageDriveType storageDriverType;

        static Config()
        {
            if (adMonitor == null)
            {
                adMonitor = new ADObjectMonitor(ADAccess.GetArchiver(ADAccess.MyDistinguishedName));
                adMonitor.ObjectChanged += new EventHandler(adMonitor_ObjectChanged);
            }
        }

        private static void adMonitor_ObjectChanged(object sender, EventArgs e)
        {
            bufferedList.RemoveAll();
        }

        public static string RegistryPath
        {
            get { return Path.Combine(Constants.regPPAPath, String.Format(@"Extractors\{0}", ExtractorName)); }
        }

        public static string ExtractorName { get { return "AlbeNix.Archiver.Metadata.Extractor.Text"; } }
        public static string ExtractorFlagName { get { return "EXTR_TXT"; } }

        public static int HTMLIconID { get { return 2; } }
        public static int HTMLImageID { get { return 1; } }
        public static int UnknownIconID { get { return 6; } }
        public static int UnknownImageID { get { return 1; } }

        /// <summary>
        /// SQL Server takes schema-qualified, bracketed names; MySQL the bare object name.
        /// </summary>
        private static string ObjectName(string name)
        {
            return StorageDriverType == ComponentStorageDriveType.MSSQL ? "[dbo].[" + name + "]" : name;
        }

        public static string SimpleSearchStoredProcedureName { get { return ObjectName("AlbeNix.Archiver.Search.Simple"); } }
        public static string AdvSearchStoredProcedureName { get { return ObjectName("AlbeNix.Archiver.Search.Advanced"); } }
        public static string GetChildrenStoredProcedureName { get { return ObjectName("AlbeNix.Archiver.Search.GetDetails"); } }
        public static string BaseViewName_HTML { get { return ObjectName("AlbeNix.Archiver.Data.HTML"); } }
        public static string BaseViewName_UNKNOWN { get { return ObjectName("AlbeNix.Archiver.Data.TXT"); } }

        public static string SortColumnTableSource_HTML { get { return "ppaMetaDataContentType"; } }
        public static string SortColumnTableSourceCondition_HTML { get { return "scst.documentTypeID = 'HTML'"; } }
        public static string SortColumnTableSource_ALL { get { return "ppaMetaDataContentType"; } }
        public static string SortColumnTableSourceCondition_ALL { get { return ""; } }

        public static bool ExtractorEnabled
        {
            get { return RegistryAccess.GetInt(RegistryPath, regExtractorEnabledValueName, 1) == 1; }
            set { RegistryAccess.SetValue(RegistryPath, regExtractorEnabledValueName, value ? 1 : 0); }
        }

        public static int ExtractedItemsNo
        {
            get { return RegistryAccess.GetInt(RegistryPath, regExtractorExtractedItemsNo, 0); }
            set { RegistryAccess.SetValue(RegistryPath, regExtractorExtractedItemsNo, value); }
        }

        public static TimeSpan ExtractTimeout
        {
            get { return new TimeSpan(0, RegistryAccess.GetInt(RegistryPath, regExtractorExtractTimeout, 1), 0); }
            set { RegistryAccess.SetValue(RegistryPath, regExtractorExtractTimeout, (int)value.TotalMinutes); }
        }

        public static int ExtractedContentMaxSize
        {
            get { return RegistryAccess.GetInt(RegistryPath, regExtractorExtractedContentMaxSize, (int)new FileSize(1, FileSizeEnum.MB).GetBytes()); }
            set { RegistryAccess.SetValue(RegistryPath, regExtractorExtractedContentMaxSize, value); }
        }

        public static int ExtractedContentSkipSize
        {
            get { return RegistryAccess.GetInt(RegistryPath, regExtractorExtractedContentSkipSize, (int)new FileSize(50, FileSizeEnum.MB).GetBytes()); }
            set { RegistryAccess.SetValue(RegistryPath, regExtractorExtractedContentSkipSize, value); }
        }

        public static FullTextContentFilterSelection ContentFilter
        {
            get
            {
                object managedObject = bufferedList.Read(CONTENT_FILTER);
                if (managedObject == null)
                {
                    managedObject = new FullTextContentFilterSelection();
                    byte[] data = null;
                    if (ADAccess.GetPropertyBytes(ADAccess.GetArchiverPath(ADAccess.MyDistinguishedName), Constants.adContentFilter, out data)
                        && data != null && data.Length > 1)
                        managedObject = FullTextContentFilterSelection.Deserialize(data);
                    bufferedList.Write(CONTENT_FILTER, managedObject);
                }
                return (FullTextContentFilterSelection)managedObject;
            }
        }

        public static bool Debug
        {
            get { return RegistryAccess.GetInt(RegistryPath, "Debug", 0) == 1; }
            set { RegistryAccess.SetValue(RegistryPath, "Debug", value ? 1 : 0); }
        }

        public static string DebugFolder
        {
            get
            {
                string folderName = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataPath, ""), @"Debug\Text");
                if (!Directory.Exists(folderName))
                    Directory.CreateDirectory(folderName);
                return folderName;
            }
        }

        public static ComponentStorageDriveType StorageDriverType
        {
            get { return storageDriverType; }
            set { storageDriverType = value; }
        }
    }
}
