/*
 * Holds the static settings of the Office metadata extractor. Most switches and limits are read
 * from and written to the registry under a per-extractor key, and their defaults apply when a
 * value is missing. The content filter comes from the archiver's directory object and is cached in
 * a BufferedList, which is emptied whenever the directory monitor reports a change. Database
 * object names depend on StorageDriverType, so the host should set that before any name property
 * is read. The SQL fragments for sort columns are meant to be spliced into a query built
 * elsewhere.
 */
using System;
using Microsoft.Win32;
using System.Security;
using System.Diagnostics;
using System.IO;
using System.DirectoryServices;
using System.Threading;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office
{
	public static class Config
	{
		#region variables and constants
		public static readonly int ParameterCount = 1;

        /// <summary>
        /// Cache shared by every caller of this class. Only the CONTENT_FILTER entry is stored
        /// here, and the directory change handler clears all of it.
        /// </summary>
        private static BufferedList bufferedList = new BufferedList();
        private const string CONTENT_FILTER = "CONTENT_FILTER";

        public static readonly string regExtractorEnabledValueName = "Enabled";
        public static readonly string regExtractorExtractTimeout = "Timeout";
        public static readonly string regExtractorExtractedItemsNo = "ExtractedItems";
        public static readonly string regExtractorExtractedContentMaxSize = "MaxSize";
        public static readonly string regExtractorExtractedContentSkipSize = "SkipSize";

        private static ADObjectMonitor adMonitor = null;

        /// <summary>
        /// Runs once, when the class is first used. It watches the archiver's directory object so
        /// that cached directory data is discarded when that object changes.
        /// </summary>
        static Config()
        {
            if (adMonitor == null)
            {
                adMonitor = new ADObjectMonitor(ADAccess.GetArchiver(ADAccess.MyDistinguishedName));
                adMonitor.ObjectChanged += new EventHandler(adMonitor_ObjectChanged);
            }
        }

        /// <summary>
        /// Clearing the whole cache makes the next ContentFilter read go back to the directory and
        /// rebuild the selection.
        /// </summary>
        private static void adMonitor_ObjectChanged(object sender, EventArgs e)
        {
            bufferedList.RemoveAll();
        }
        #endregion

        #region properties
        /// <summary>
        /// For example, the result is Constants.regPPAPath joined with
        /// "Extractors\AlbeNix.Archiver.Metadata.Extractor.Office". Every registry-backed setting
        /// below reads and writes under this key.
        /// </summary>
        public static string RegistryPath
        {
            get
            {
                return Path.Combine(Constants.regPPAPath, string.Format(@"Extractors\{0}", ExtractorName));
            }
        }

        /// <summary>
        /// The icon and image IDs are fixed values, not registry settings, so changing one needs a
        /// rebuild.
        /// </summary>
        public static int TXTIconID
        {
            get
            {
                return 4;
            }
        }

        public static int TXTImageID
        {
            get
            {
                return 1;
            }
        }

        public static int DOCIconID
        {
            get
            {
                return 1;
            }
        }

        public static int DOCImageID
        {
            get
            {
                return 1;
            }
        }

        public static int XLSIconID
        {
            get
            {
                return 3;
            }
        }

        public static int XLSImageID
        {
            get
            {
                return 1;
            }
        }

        public static int PPIconID
        {
            get
            {
                return 5;
            }
        }

        public static int PPImageID
        {
            get
            {
                return 1;
            }
        }

        public static string ExtractorName
        {
            get
            {
                return "AlbeNix.Archiver.Metadata.Extractor.Office";
            }
        }

        public static string ExtractorFlagName
        {
            get
            {
                return "EXTR_OFICE";
            }
        }

		/// <summary>
		/// Each name property follows one pattern: TSQLCLR gets the bare name, while TSQL, and any
		/// other driver type, gets the bracketed dbo-qualified name that the variable starts with.
		/// </summary>
		public static string SimpleSearchStoredProcedureName_TXT
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Search.Simple]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Search.Simple";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Search.Simple]";
						break;
				}
				return tableName;
			}
		}
        
		public static string SimpleSearchStoredProcedureName_XLS
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Search.Simple]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Search.Simple";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Search.Simple]";
						break;
				}
				return tableName;
			}
		}
        
		public static string SimpleSearchStoredProcedureName_PP
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Search.Simple]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Search.Simple";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Search.Simple]";
						break;
				}
				return tableName;
			}
		}
        
		public static string AdvSearchStoredProcedureName_TXT
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Search.Advanced";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
						break;
				}
				return tableName;
			}
		}                    
		
		public static string AdvSearchStoredProcedureName_XLS
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Search.Advanced";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
						break;
				}
				return tableName;
			}
		}
        
		public static string AdvSearchStoredProcedureName_PP
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Search.Advanced";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
						break;
				}
				return tableName;
			}
		}
        
		/// <summary>
		/// The TXT view name points at the DOC data view, not at a TXT-named one.
		/// </summary>
		public static string BaseViewName_TXT
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Data.DOC]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Data.DOC";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Data.DOC]";
						break;
				}
				return tableName;
			}
		}
        
		public static string BaseViewName_XLS
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Data.XLS]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Data.XLS";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Data.XLS]";
						break;
				}
				return tableName;
			}
		}
        
		public static string BaseViewName_PP
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Data.PP]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Data.PP";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Data.PP]";
						break;
				}
				return tableName;
			}
		}

		public static string GetChildrenStoredProcedureName
		{
			get
			{
				string tableName = "[dbo].[AlbeNix.Archiver.Search.GetDetails]";
				switch (StorageDriverType)
				{
					case ComponentStorageDriveType.TSQLCLR:
						tableName = "AlbeNix.Archiver.Search.GetDetails";
						break;
					case ComponentStorageDriveType.TSQL:
						tableName = "[dbo].[AlbeNix.Archiver.Search.GetDetails]";
						break;
				}
				return tableName;
			}
		}

		/// <summary>
		/// The TXT condition uses the alias scst, which this source string does not declare, so the
		/// surrounding query must define it.
		/// </summary>
		public static string SortColumnTableSource_TXT
		{
			get
			{
				return "ppaMetaDataContentType";
			}
		}

		public static string SortColumnTableSourceCondition_TXT
		{
			get
			{
				return "scst.documentTypeID = 'TXT'";
			}
		}

		public static string SortColumnTableSourceCondition_RTF
		{
			get
			{
				return "scst.documentTypeID = 'RTF'";
			}
		}

		public static string SortColumnTableSource_XLS
		{
			get
			{
				// This fragment already contains an ON clause and a trailing INNER JOIN. The query
				// it is inserted into must supply the alias mds and complete the final join.
				return "ppaMetaDataContentType SctsMdct ON mds.metaDataContentTypeID = SctsMdct.metaDataContentTypeID INNER JOIN ppaMSOfficeDoc";
			}
		}
        
		public static string SortColumnTableSourceCondition_XLS
		{
			get
			{
				return "SctsMdct.documentTypeID = 'XLS'";
			}
		}
        
		public static string SortColumnTableSource_PP
		{
			get
			{
				return "ppaMetaDataContentType SctsMdct ON mds.metaDataContentTypeID = SctsMdct.metaDataContentTypeID INNER JOIN ppaMSOfficeDoc";
			}
		}
        
		public static string SortColumnTableSourceCondition_PP
		{
			get
			{
				return "SctsMdct.documentTypeID = 'PP'";
			}
		}

		/// <summary>
		/// A missing value defaults to 1, so the extractor counts as enabled. Any stored number
		/// other than 1 disables it.
		/// </summary>
		public static bool ExtractorEnabled
		{
			get
			{
				return RegistryAccess.GetInt(RegistryPath, regExtractorEnabledValueName, 1) == 1;
			}
			set
			{
                RegistryAccess.SetValue(RegistryPath, regExtractorEnabledValueName, value ? 1 : 0);
			}
		}

        public static int ExtractedItemsNo
        {
            get
            {
                return RegistryAccess.GetInt(RegistryPath, regExtractorExtractedItemsNo, 0);
            }
            set
            {
                RegistryAccess.SetValue(RegistryPath, regExtractorExtractedItemsNo, value);
            }
        }

        /// <summary>
        /// On a cache miss, this starts from an empty selection and only deserializes directory
        /// data holding more than one byte. Whatever results, including the empty selection when
        /// the property is absent, is cached until the directory object changes.
        /// </summary>
        public static FullTextContentFilterSelection ContentFilter
        {
            get
            {
                object fullTextListObject = bufferedList.Read(CONTENT_FILTER);
                if(fullTextListObject == null)
                {
                    fullTextListObject = new FullTextContentFilterSelection();
                    byte[] data = null;
                    // The archiver path is resolved from this machine's own distinguished name, as
                    // in the static constructor.
                    if(ADAccess.GetPropertyBytes(ADAccess.GetArchiverPath(ADAccess.MyDistinguishedName), Constants.adContentFilter, out data))
                    {
                        if (data != null && data.Length > 1)
                        {
                            fullTextListObject = FullTextContentFilterSelection.Deserialize(data);
                        }
                    }
                    bufferedList.Write(CONTENT_FILTER, fullTextListObject);
                }
                return (FullTextContentFilterSelection)fullTextListObject;
            }
        }

        /// <summary>
        /// The registry value is a count of whole minutes, and a missing value gives one minute.
        /// For example, a stored 5 yields a TimeSpan of 5 minutes.
        /// </summary>
        public static TimeSpan ExtractTimeout
        {
            get
            {
                return new TimeSpan(0, RegistryAccess.GetInt(RegistryPath, regExtractorExtractTimeout, 1), 0);
            }
            set
            {
                // The setter writes TotalMinutes, which is the same unit the getter reads back.
                RegistryAccess.SetValue(RegistryPath, regExtractorExtractTimeout, value.TotalMinutes);
            }
        }

        public static int ExtractedContentMaxSize
        {
            get
            {
                // The default is the byte count of 1 MB, converted to int. Stored values are also
                // taken as bytes.
                return RegistryAccess.GetInt(RegistryPath, regExtractorExtractedContentMaxSize, (int)new FileSize(1, FileSizeEnum.MB).GetBytes());
            }
            set
            {
                RegistryAccess.SetValue(RegistryPath, regExtractorExtractedContentMaxSize, value);
            }
        }

        public static int ExtractedContentSkipSize
        {
            get
            {
                // The default is the byte count of 50 MB, so this limit starts out fifty times the
                // MaxSize default.
                return RegistryAccess.GetInt(RegistryPath, regExtractorExtractedContentSkipSize, (int)new FileSize(50, FileSizeEnum.MB).GetBytes());
            }
            set
            {
                RegistryAccess.SetValue(RegistryPath, regExtractorExtractedContentSkipSize, value);
            }
        }
		#endregion

        #region debug

        public static bool Debug
        {
            get
            {
                return RegistryAccess.GetInt(RegistryPath, "Debug", 0) == 1;
            }
            set
            {
                RegistryAccess.SetValue(RegistryPath, "Debug", value ? 1 : 0);
            }
        }

        /// <summary>
        /// Each read checks the file system and creates the folder when it is missing. The caller
        /// therefore always gets an existing directory, but the read can throw on I/O or permission
        /// errors.
        /// </summary>
        public static string DebugFolder
        {
            get
            {
                // If the data path setting is empty, Path.Combine returns just "Debug\Office".
                // That path is then resolved against the process's current directory.
                string folderName = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataPath, ""), @"Debug\Office");
                if(!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                return folderName;
            }
        }
        #endregion

		/// <summary>
		/// Shared by every table and procedure name property above. Until it is set, it holds the
		/// enum's default value, and for that value the switch outcome decides which name form is
		/// returned.
		/// </summary>
		private static ComponentStorageDriveType storageDriverType;
		public static ComponentStorageDriveType StorageDriverType
		{
			set
			{
				storageDriverType = value;
			}
			get
			{
				return Config.storageDriverType;
			}
		}
	}
}
