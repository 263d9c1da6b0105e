/*
 * Provides static configuration for the email metadata extractor, drawing on a shared in-memory
 * cache filled lazily from directory-service lookups, on registry values under a per-extractor
 * key, and on fixed names. Properties backed by Active Directory (the remoting port, the archiver
 * entry, the content filter and the PST-processor flag) read bufferedList first and store the
 * loaded value on a miss, so later reads reuse it. The static constructor subscribes to a monitor
 * on the archiver's directory object, and any reported change empties the whole cache so the next
 * read reloads. Registry-backed settings are read on every access and are not cached.
 * Stored-procedure and view names depend on StorageDriverType, which must be assigned before they
 * are read; until then the field keeps its default value.
 */
namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors.Email
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Xml.XPath;
    using System.DirectoryServices;

    using Microsoft.Win32;

    using ADODB;
    using QuariTo.Utils;

    public static class Config
    {
        #region Parameter Section

        /// <summary>
        /// Keys under which lazily loaded values are held in bufferedList; each property uses its
        /// own key, so the keys only need to differ from one another.
        /// </summary>
        private const string MY_ACRHIVER = "MY_ACRHIVER";
        private const string DOTNET_REMOTING_PORT = "DOTNET_REMOTING_PORT";
        private const string CONTENT_FILTER = "CONTENT_FILTER";
        private const string IS_PST_INSTALLED = "IS_PST_INSTALLED";

        public static readonly int ParameterCount = 1;


        #endregion

        #region Value Section

        /// <summary>
        /// Value names read and written under RegistryPath by the matching registry-backed
        /// properties below.
        /// </summary>
        public static readonly string regExtractorEnabledValueName = "Enabled";
        public static readonly string regExtractorExtractBodyFullText = "ExtractBodyFullText";
        public static readonly string regExtractorExtractAttachments = "ExtractAttachments";
        public static readonly string regExtractorExtractedContentMaxSize = "MaxSize";
        public static readonly string regExtractorExtractedItemsNo = "ExtractedItems";

        #endregion

        #region Members Section

        
        /// <summary>
        /// Cache shared by every caller in the process; a Read result of null is treated as "not
        /// loaded yet" and triggers a fresh lookup.
        /// </summary>
        private static BufferedList bufferedList = new BufferedList();
        private static ADObjectMonitor adMonitor = null;

        /// <summary>
        /// Backing field for StorageDriverType; it is never reset by the cache clear, so it keeps
        /// whatever value the host last assigned.
        /// </summary>
        private static ComponentStorageDriveType storageDriverType;


        #endregion

        /// <summary>
        /// Static Constructor 
        /// </summary>
        static Config()
        {
            if (adMonitor == null)
            {
                // The monitor watches the archiver entry found from this machine's distinguished
                // name, the same lookup that MyArchiver caches.
                adMonitor = new ADObjectMonitor(ADAccess.GetArchiver(ADAccess.MyDistinguishedName));
                adMonitor.ObjectChanged += new EventHandler(adMonitor_ObjectChanged);
            }
        }

        static void adMonitor_ObjectChanged(object sender, EventArgs e)
        {
            // Clears every cached entry, not only the archiver entry, so the remoting port,
            // content filter and PST flag are also reloaded after any change to the archiver
            // object.
            bufferedList.RemoveAll();
        }

        #region Properties

        public static string RegistryPath
        {
            get
            {
                // For example, this gives the PPA base key followed by
                // "Extractors\AlbeNix.Archiver.Metadata.Extractor.Email".
                return Path.Combine(Constants.regPPAPath, String.Format("Extractors\\{0}", ExtractorName));
            }
        }

        public static int DotNetRemotingPort
        {
            get
            {
                object managedObject = bufferedList.Read(DOTNET_REMOTING_PORT);

                if (managedObject == null)
                {
                    // Takes the first value of the remoting-port attribute on the cached archiver
                    // entry, so a cache miss here may also fill the MY_ACRHIVER entry. The boxed
                    // int is stored and later unboxed by the cast below.
                    managedObject = Convert.ToInt32(MyArchiver.Properties[Constants.adRemotingPortAttribute][0]);
                    bufferedList.Write(DOTNET_REMOTING_PORT, managedObject);
                }

                return (int)managedObject;
            }
        }

        public static DirectoryEntry MyArchiver
        {
            get
            {
                object managedObject = bufferedList.Read(MY_ACRHIVER);

                if (managedObject == null)
                {
                    // The same DirectoryEntry instance is handed to every caller until the monitor
                    // clears the cache.
                    managedObject = ADAccess.GetArchiver(ADAccess.MyDistinguishedName);
                    bufferedList.Write(MY_ACRHIVER, managedObject);
                }

                return (DirectoryEntry)managedObject;
            }
        }

        public static int EMLIconID
        {
            get
            {
                return 0;
            }
        }

        public static int EMLImageID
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
                return "AlbeNix.Archiver.Metadata.Extractor.Email";
            }
        }

        public static string ExtractorFlagName
        {
            get
            {
                return "EXTR_EML";
            }
        }


        public static string SimpleSearchStoredProcedureName
        {
            get
            {
                // Set default to MS SQL driver.
                string procedureName = "[dbo].[AlbeNix.Archiver.Search.Simple]";

                // Only Oracle changes the name; MS SQL and any other driver type keep the
                // bracketed dbo-schema default. For example, Oracle yields
                // AlbeNix.Archiver.Search.Simple, while anything else yields
                // [dbo].[AlbeNix.Archiver.Search.Simple].
                switch (StorageDriverType)
                {
                    case ComponentStorageDriveType.MS_SQL:
                        procedureName = "[dbo].[AlbeNix.Archiver.Search.Simple]";
                        break;

                    case ComponentStorageDriveType.Oracle:
                        procedureName = "AlbeNix.Archiver.Search.Simple";
                        break;
                }

                return procedureName;
            }
        }

        public static string AdvSearchStoredProcedureName
        {
            get
            {
                string spName = "[dbo].[AlbeNix.Archiver.Search.Advanced]";

                // Same rule as the simple search: Oracle gets the unbracketed name, and every
                // other driver type gets the dbo-qualified one.
                switch (StorageDriverType)
                {
                    case ComponentStorageDriveType.MS_SQL:
                        spName = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
                        break;

                    case ComponentStorageDriveType.Oracle:
                        spName = "AlbeNix.Archiver.Search.Advanced";
                        break;
                }

                return spName;
            }
        }

        public static string GetChildrenStoredProcedureName
        {
            get
            {
                string spName = "[dbo].[AlbeNix.Archiver.Search.GetDetails]";

                switch (StorageDriverType)
                {
                    case ComponentStorageDriveType.MS_SQL:
                        spName = "[dbo].[AlbeNix.Archiver.Search.GetDetails]";
                        break;

                    case ComponentStorageDriveType.Oracle:
                        spName = "AlbeNix.Archiver.Search.GetDetails";
                        break;
                }

                return spName;
            }
        }

        /// <summary>
        /// Table used as the source for sorting nested views.
        /// </summary>
        public static string SortColumnTableSource
        {
            get
            {
                return "ppaEmailMessage";
            }
        }

        public static string SortColumnTableSourceCondition
        {
            get
            {
                return "";
            }
        }

        public static string BaseViewName
        {
            get
            {
                string spName = "[dbo].[AlbeNix.Archiver.Data.EML]";

                // Uses the same driver rule for the base data view name as the stored-procedure
                // names above.
                switch (StorageDriverType)
                {
                    case ComponentStorageDriveType.MS_SQL:
                        spName = "[dbo].[AlbeNix.Archiver.Data.EML]";
                        break;

                    case ComponentStorageDriveType.Oracle:
                        spName = "AlbeNix.Archiver.Data.EML";
                        break;
                }

                return spName;
            }
        }

        public static bool ExtractorEnabled
        {
            get
            {
                // A missing value defaults to 1, which means enabled; any stored value other than
                // 1 reads as false, so 2 also counts as disabled.
                return RegistryAccess.GetInt(RegistryPath, regExtractorEnabledValueName, 1) == 1;
            }
            set
            {
                // Stores the flag as 1 or 0, which the getter reads back as true or false.
                RegistryAccess.SetValue(RegistryPath, regExtractorEnabledValueName, value ? 1 : 0);
            }
        }

        public static bool ExtractAttachments
        {
            get
            {
                // Uses the same 1-means-true rule as ExtractorEnabled, and attachments are
                // extracted when the value is absent.
                return RegistryAccess.GetInt(RegistryPath, regExtractorExtractAttachments, 1) == 1;
            }

            set
            {
                RegistryAccess.SetValue(RegistryPath, regExtractorExtractAttachments, value ? 1 : 0);
            }
        }

        public static FullTextContentFilterSelection ContentFilter
        {
            get
            {
                object managedObject = bufferedList.Read(CONTENT_FILTER);

                if (managedObject == null)
                {
                    // An empty selection is the fallback when the directory read fails or returns
                    // one byte or fewer. The fallback is cached as well, so it is not retried
                    // until the monitor clears the cache.
                    managedObject = new FullTextContentFilterSelection();
                    byte[] contentFilterBytes = null;
                    
                    // The conditions short-circuit in order, so the null and length checks run
                    // only after GetPropertyBytes reports success, and Deserialize only ever
                    // receives at least two bytes.
                    if (ADAccess.GetPropertyBytes(ADAccess.GetArchiverPath(ADAccess.MyDistinguishedName),
                                                 Constants.adContentFilter, out contentFilterBytes) &&
                        contentFilterBytes != null &&
                        contentFilterBytes.Length > 1)
                    {
                        managedObject = FullTextContentFilterSelection.Deserialize(contentFilterBytes);
                    }

                    bufferedList.Write(CONTENT_FILTER, managedObject);
                }

                return (FullTextContentFilterSelection)managedObject;
            }
        }

        public static int ExtractedItemsNo
        {
            get
            {
                // A missing value reads as 0, and the setter stores the raw integer without
                // validation.
                return RegistryAccess.GetInt(RegistryPath, regExtractorExtractedItemsNo, 0);
            }

            set
            {
                RegistryAccess.SetValue(RegistryPath, regExtractorExtractedItemsNo, value);
            }
        }

        public static int ExtractedContentMaxSize
        {
            get
            {
                // Reads the MaxSize value, with 0 when it is absent; like the item count, it is
                // stored as a plain integer.
                return RegistryAccess.GetInt(RegistryPath, regExtractorExtractedContentMaxSize, 0);
            }

            set
            {
                RegistryAccess.SetValue(RegistryPath, regExtractorExtractedContentMaxSize, value);
            }
        }

        public static bool IsPSTProcessorInstalled
        {
            get
            {
                object managedObject = bufferedList.Read(IS_PST_INSTALLED);

                if (managedObject == null)
                {
                    // Presence is computed once from the count of PST processors in the directory.
                    // A processor added later is seen only after the archiver monitor clears the
                    // cache.
                    managedObject = ADAccess.AllPstProcessors.Count > 0;
                    bufferedList.Write(IS_PST_INSTALLED, managedObject);
                }

                return (bool)managedObject;
            }
        }

        public static bool Debug
        {
            get
            {
                // This value name is a literal rather than one of the Value Section constants, but
                // it follows the same 1-means-true rule, with a default of off.
                return RegistryAccess.GetInt(RegistryPath, "Debug", 0) == 1;
            }
            set
            {
                RegistryAccess.SetValue(RegistryPath, "Debug", value ? 1 : 0);
            }
        }

        public static string DebugFolder
        {
            get
            {
                // Builds the Debug\EML subfolder under the configured data path.
                string debugFolder = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataPath, ""), "Debug\\EML");

                // Reading this property has a side effect: it creates the folder if it is missing,
                // so callers can write into it at once. Any failure from CreateDirectory
                // propagates to the caller.
                if (!Directory.Exists(debugFolder))
                {
                    Directory.CreateDirectory(debugFolder);
                }

                return debugFolder;
            }

        }

        /// <summary>
        /// The host sets this value before the name properties are used; reads are never cached, so
        /// changing it alters the names returned from then on.
        /// </summary>
        public static ComponentStorageDriveType StorageDriverType
        {
            get
            {
                return storageDriverType;
            }

            set
            {
                storageDriverType = value;
            }
        }

        #endregion
    }
}
