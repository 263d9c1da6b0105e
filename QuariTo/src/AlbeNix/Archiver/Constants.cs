/*
 * Holds the fixed names, defaults and limits that the archiver components share: registry paths
 * and value names, Active Directory class and attribute names, performance counter texts, queue
 * names, remoting ports, storage flags, audit codes, licence codes and mail store property names.
 * Most are static readonly fields set once when the class first initializes. A few are properties,
 * and two of them choose a registry path from the bitness of the running process. Two counter
 * names come from a helper at initialization, so a failure there makes the whole class unusable.
 * Three small argument classes carry an XML payload, a load error, or a queue message with its
 * retry state.
 */
using System;
using System.IO;
using Microsoft.Win32;
using QuariTo.AlbeNix.Archiver.Enums;

namespace QuariTo.AlbeNix.Archiver
{
    /// <summary>
    /// Holds only static data and getters, so values are read through the type name. Static
    /// readonly initializers run once, in textual order, when the class is first used.
    /// </summary>
    public static class Constants
    {
        #region General Constants
        /// <summary>
        /// TimeSpan(hours, minutes, seconds) with (0, 0, 15) is fifteen seconds. The schedule
        /// interval below uses the same value, and the longer one, (0, 1, 0), is one minute, four
        /// times as long.
        /// </summary>
        private static readonly TimeSpan _timeSpanADModifiedCheckInterval = new TimeSpan(0, 0, 15);
        private static readonly TimeSpan _timeSpanScheduleCheckInterval = new TimeSpan(0, 0, 15);
        private static readonly TimeSpan _longertimeSpanScheduleCheckInterval = new TimeSpan(0, 1, 0);
        /// <summary>
        /// Read-only wrapper over the backing field. The field is static readonly, so the value is
        /// fixed once the class initializes and can't be reassigned.
        /// </summary>
        public static TimeSpan timeSpanADModifiedCheckInterval
        {
            get { return Constants._timeSpanADModifiedCheckInterval; }
        }
        #region Component Specific Constants used by all
        #region Arv Driver specific
        // Metadata storage - MSSQL
        public const string MSSQLMetaDataStorageDriverName = "AlbeNix.Archiver.Metadata.Storage.MSSQL";
        // Metadata storage - MYSQL
        public const string MYSQLMetaDataStorageDriverName = "AlbeNix.Archiver.Metadata.Storage.MYSQL";
        // Data storage - MSSQL
        public const string MSSQLDataStorageDriverName = "AlbeNix.Archiver.Data.Storage.MSSQLFS";
        // Data storage - MYSQL
        public const string MYSQLDataStorageDriverName = "AlbeNix.Archiver.Data.Storage.MYSQLFS";
        #endregion

        #region Registry Paths


        /// <summary>
        /// Key path relative to a hive. No hive is named here, so callers choose one. The path is
        /// recomputed on every read rather than stored.
        /// </summary>
        public static string regPPAPath
        {
            get
            {
                // IntPtr.Size reflects the running process, not Windows: it is 8 in a 64-bit
                // process and 4 in a 32-bit one. A 64-bit process therefore gets the Wow6432Node
                // path. On 64-bit Windows, a 32-bit process reading the plain SOFTWARE path is
                // redirected there, so both kinds of process reach the same key.
                int ptrSize = IntPtr.Size;
                if (ptrSize == 8)
                    return @"SOFTWARE\Wow6432Node\QuariTo\AlbeNix\Archiver";
                return @"SOFTWARE\QuariTo\AlbeNix\Archiver";
            }
        }

        /// <summary>
        /// Same bitness rule as regPPAPath, with an Admin subkey appended. If either base path
        /// changes, change both properties together so Admin stays under the product key.
        /// </summary>
        public static string regPPAAdminPath
        {
            get
            {
                int ptrSize = IntPtr.Size;
                if (ptrSize == 8)
                    return @"SOFTWARE\Wow6432Node\QuariTo\AlbeNix\Archiver\Admin";
                return @"SOFTWARE\QuariTo\AlbeNix\Archiver\Admin";
            }
        }
        #endregion
        #endregion
        #region Archive Service TimeSpan variables
        /// <summary>
        /// The fifteen-second and one-minute intervals, exposed the same way as
        /// timeSpanADModifiedCheckInterval from the readonly fields at the top of the class.
        /// </summary>
        public static TimeSpan timeSpanScheduleCheckInterval
        {
            get { return Constants._timeSpanScheduleCheckInterval; }
        }
        public static TimeSpan longertimeSpanScheduleCheckInterval
        {
            get { return Constants._longertimeSpanScheduleCheckInterval; }
        }
        #endregion
        #endregion

        #region Performance Counter default values

        /// <summary>
        /// Category and counter texts for the queue counters. The counter names match those of the
        /// extractor category word for word, which works only because they belong to different
        /// categories.
        /// </summary>
        public static readonly string perfCounterQueueCategoryName = @"AlbeNix Archiver queues";
        public static readonly string perfCounterQueueCategoryDescription = @"AlbeNix Archiver queue performance counters";
        public static readonly string perfCounterNumberOfItemsProcessedInQueueName = @"Total items processed";
        public static readonly string perfCounterNumberOfItemsProcessedInQueueDescription = @"Total Number of items in the queue";
        public static readonly string perfCounterAvgTimeOfItemsProcessedInQueueName = @"Avg. time processed";
        public static readonly string perfCounterAvgTimeOfItemsProcessedInQueueDescription = @"Average time taken for items processed by the queue";
        /// <summary>
        /// The (Base) counter shares its name stem with the average counter before it, so anything
        /// that pairs them by name needs both texts to change together.
        /// </summary>
        public static readonly string perfCounterAvgTimeOfItemsProcessedInQueueBaseName = @"Avg. time processed (Base)";
        public static readonly string perfCounterAvgTimeOfItemsProcessedInQueueBaseDescription = @"Average time taken for items processed by the queue (Base)";

        /// <summary>
        /// Instance names within the queue category, one per queue: data storage, metadata
        /// extractor, metadata storage and monitoring.
        /// </summary>
        public static readonly string perfCounterDataStorageInstance = @"Data Storage queue";
        public static readonly string perfCounterMetaDataExtractorInstance = @"Metadata Extractor queue";
        public static readonly string perfCounterMetaDataStorageInstance = @"Metadata Storage queue";
        public static readonly string perfCounterMonitoringInstance = @"Monitoring queue";

        // MSMQ performance counter
        public static readonly string perfCounterMSMQCategoryName = PerformanceCounterHelper.GetLocalizedCounterName("MSMQ Queue");
        /// <summary>
        /// This and the MSMQ category name above are the only counter texts computed at run time,
        /// through PerformanceCounterHelper, during type initialization. If that call throws, the
        /// runtime wraps the error in a TypeInitializationException, and every later use of any
        /// member of Constants fails as well.
        /// </summary>
        public static readonly string perfCounterMSMQMessagesInQueue = PerformanceCounterHelper.GetLocalizedCounterName("Messages in Queue");

        // Extractor Perormance monitor
        public static readonly string perfCounterExtractorCategoryName = @"AlbeNix Archiver metadata extractors";
        /// <summary>
        /// The extractor texts mirror the queue ones, with descriptions that name the metadata
        /// extractors instead.
        /// </summary>
        public static readonly string perfCounterExtractorCategoryDescription = @"AlbeNix Archiver metadata extractors performance counters";
        public static readonly string perfCounterNumberOfItemsProcessedInExtractorName = @"Total items processed";
        public static readonly string perfCounterNumberOfItemsProcessedInExtractorDescription = @"Total Number of items processed by the metadata extractors";
        public static readonly string perfCounterAvgTimeOfItemsProcessedInExtractorName = @"Avg. time processed";
        public static readonly string perfCounterAvgTimeOfItemsProcessedInExtractorDescription = @"Average time taken for items processed by the metadata extractors";
        public static readonly string perfCounterAvgTimeOfItemsProcessedInExtractorBaseName = @"Avg. time processed (Base)";
        public static readonly string perfCounterAvgTimeOfItemsProcessedInExtractorBaseDescription = @"Average time taken for items processed by the metadata extractors (Base)";

        // AntiVirus Performance monitor
        public static readonly string perfCounterAntiVirusInstance = @"{0}";
        /// <summary>
        /// The AV texts are format strings. Formatted with "BitDefender", the category becomes
        /// "AlbeNix Archiver BitDefender". Each engine type therefore gets its own category,
        /// and a call without an argument throws FormatException.
        /// </summary>
        public static readonly string perfCounterAVCategoryName = @"AlbeNix Archiver {0}";
        public static readonly string perfCounterAVCategoryDescription = @"AlbeNix Archiver {0} performance counters";
        /// <summary>
        /// Counter names also begin with the engine placeholder. Two engine types formatted on one
        /// machine therefore get distinct counter names as well as distinct categories. Each text
        /// needs exactly one argument for string.Format.
        /// </summary>
        public static readonly string perfCounterAVNumberOfItemsScannedName = @"{0} Total items scanned";
        public static readonly string perfCounterAVNumberOfItemsScannedDescription = @"Total Number of items scanned by the {0}";
        public static readonly string perfCounterAVNumberOfItemsInfectedName = @"{0} Total items infected";
        public static readonly string perfCounterAVNumberOfItemsInfectedDescription = @"Total Number of items found infected by the {0}";
        public static readonly string perfCounterAVNumberOfItemsCleanedName = @"{0} Total items cleaned";
        public static readonly string perfCounterAVNumberOfItemsCleanedDescription = @"Total Number of items cleaned by the {0}";
        public static readonly string perfCounterAVNumberOfItemsMovedName = @"{0} Total items moved";
        public static readonly string perfCounterAVNumberOfItemsMovedDescription = @"Total Number of items moved to Vault by the {0}";

        #endregion

        #region AD distinguished names
        /// <summary>
        /// Active Directory object class names, one per service or client kind. They are exact
        /// directory names, so a changed text no longer matches objects already stored under the
        /// old one.
        /// </summary>
        public static readonly string adArchiverObjectClass = @"RES-PPA-ArchiverService";
        public static readonly string adISServiceObjectClass = @"RES-PPA-ISService";
        public static readonly string adFSServiceObjectClass = @"RES-PPA-FileSystemWatcherClient";
        public static readonly string adAVClientObjectClass = @"RES-PPA-AntiVirusClient";
        public static readonly string adMonitorServiceObjectClass = @"RES-PPA-MonitorService";
        public static readonly string adPstServiceObjectClass = @"RES-PPA-PSTExtractorService";
        public static readonly string adWebInterfaceObjectClass = @"RES-PPA-WebInterface";

        #region common attribiutes
        /// <summary>
        /// Attributes read on more than one kind of service object: host reference, remoting port
        /// and licence key.
        /// </summary>
        public static readonly string adHostAttribute = @"RES-PPA-hostDN";
        public static readonly string adRemotingPortAttribute = @"RES-PPA-remotePort";
        public static readonly string adLicenseKeyAttribute = @"RES-PPA-licenceKey";
        #endregion

        #region Archiver service attributes
        /// <summary>
        /// Attributes on the archiver service object: whether the schedule is on, the schedule
        /// itself, and the paths of its event and acknowledgement queues.
        /// </summary>
        public static readonly string adScheduleEnabledAttribute = @"RES-PPA-scheduleEnabled";
        public static readonly string adScheduleAttribute = @"RES-PPA-schedule";
        public static readonly string adISEventQueueAttribute = @"RES-PPA-iSEventQueuePath";
        public static readonly string adDataAckQueueAttribute = @"RES-PPA-dataAckQueuePath";

        public static readonly string adArchiversAttribute = @"RES-PPA-archiverList";
        #endregion
        
        #region Information Store attributes
        /// <summary>
        /// This field and adFileSystemSelectionAttribute hold the same attribute name, so
        /// information store and file system selections share one attribute. Changing the value of
        /// one field without the other would split them.
        /// </summary>
        public static readonly string adMailboxSelectionAttribute = @"RES-PPA-folderSelection"; // used on both IS and FS attributes and for validation
        #endregion

        #region FileSystem attributes
        public static readonly string adFileSystemSelectionAttribute = @"RES-PPA-folderSelection";// used on both IS and FS attributes and for validation
        #endregion
        
        #region Archiver attributes
        /// <summary>
        /// Queue path attributes, one per processing stage. The default queue names further down
        /// cover the same stages.
        /// </summary>
        public static readonly string adDataCheckQueueAttribute = @"RES-PPA-dataCheckPath";
        public static readonly string adDataFailedQueueAttribute = @"RES-PPA-dataFailedPath";
        public static readonly string adDataStorageQueueAttribute = @"RES-PPA-dataQueuePath";
        public static readonly string adMetadataStorageQueueAttribute = @"RES-PPA-metadataQueuePath";
        public static readonly string adMetadataExtractorQueueAttribute = @"RES-PPA-extractorQueuePath";
        public static readonly string adRestoreQueueAttribute = @"RES-PPA-restoreQueuePath";
        /// <summary>
        /// Connection string and driver name attributes for metadata storage.
        /// DefaultArchiverMetaDataStorageDriverName below reuses MSSQLMetaDataStorageDriverName
        /// from the top of the class as a default.
        /// </summary>
        public static readonly string adMetadataStorageConnectionStringAttribute = @"RES-PPA-metadataStorageConnectionString";
        public static readonly string adMetadataStorageDriverAttribute = @"RES-PPA-metadataStorageDriverName";
        
        /// <summary>
        /// Data vault identity as an ID and a display name. DefaultArchiverDataVaultID and
        /// DefaultArchiverDataVaultName give -1 and [None] as the defaults.
        /// </summary>
        public static readonly string adDataVaultIdAttribute = @"RES-PPA-dataVaultID";
        public static readonly string adDataVaultNameAttribute = @"RES-PPA-dataVaultName";
        #endregion

        #region Common attributes
        /// <summary>
        /// Attributes shared by several service kinds: content filter, item expiry, liveness and
        /// check interval.
        /// </summary>
        public static readonly string adContentFilter = @"RES-PPA-contentFilter";
        public static readonly string adExpiryAttribute = @"RES-PPA-itemExpiry";
        public static readonly string adLiveAttribute = @"RES-PPA-alive";
        public static readonly string adCheckAttribute = @"RES-PPA-checkInterval";
        #endregion
        
        #region AntiVirus attributes
        /// <summary>
        /// Antivirus attributes. Those marked as shared are read both on a client object and on the
        /// global configuration, so the same name must exist in both places.
        /// </summary>
        public static readonly string adAntiVirusListAttribute = @"RES-PPA-antivirusList"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVMailAlertAttribute = @"RES-PPA-MailAlert";
        public static readonly string adAVUpdatesAttribute = @"RES-PPA-AvUpdates"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVAlertAttribute = @"RES-PPA-AntiVirusAlert"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVSendAlertAttribute = @"RES-PPA-AntiVirusSendAlert"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVLicenseKeyAttribute = @"RES-PPA-AVLicenceKey"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVLastUpdatedAttribute = @"RES-PPA-AVLastUpdated";
        public static readonly string adAVLastFailedInitializationAttribute = @"RES-PPA-AVLastFailedInitialization";
        public static readonly string adAVUpdate32bitAttribute = @"RES-PPA-AVUpdate32bit"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVUpdate64bitAttribute = @"RES-PPA-AVUpdate64bit"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVEnabledAttribute = @"RES-PPA-AVEnabled";
        
        /// <summary>
        /// Despite the Value suffix, these two hold attribute names in the same RES-PPA- form as
        /// the fields around them. Their default values are the bool fields named adAVBDF...Value
        /// below.
        /// </summary>
        public static readonly string adAVQuarantineEnabledValue = @"RES-PPA-AVQuarantineEnabled";
        public static readonly string adAVStartedSuccessfullyValue = @"RES-PPA-AVStartedSucccessfully";

        public static readonly string adAVUpdateRunningAttribute = @"RES-PPA-AVUpdateRunning";
        public static readonly string adAVUpdateDisabledAttribute = @"RES-PPA-AVUpdateDisabled";
        public static readonly string adAVUpdateNowAttribute = @"RES-PPA-AVUpdateNow";
        /// <summary>
        /// Attribute names for the engine folders. Their defaults, adAVBDFEngine32PathValue and
        /// adAVBDFEngine64PathValue, are relative paths ending in a backslash, so a file name can
        /// be appended directly.
        /// </summary>
        public static readonly string adAVEngine32PathAttribute = @"RES-PPA-Engines32FolderPath"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVEngine64PathAttribute = @"RES-PPA-Engines64FolderPath"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVQuarantinePathAttribute = @"RES-PPA-AVQuarantineFolderPath"; // used on both Client attribiutes and corresponding to global config

        /// <summary>
        /// Unlike the fields around it, this is the plain Name attribute rather than a RES-PPA-
        /// one.
        /// </summary>
        public static readonly string adAVNameAttribute = @"Name"; // used on both Client attribiutes and corresponding to global config
        public static readonly string adAVTypeAttribute = @"RES-PPA-AVType"; // used on both Client attribiutes and corresponding to global config
        /// <summary>
        /// Scan outcome counts kept on the directory object: scanned, infected, cleaned, moved,
        /// deleted and permanent.
        /// </summary>
        public static readonly string adAVItemsScannedAttribute = @"RES-PPA-AVItemsScanned";
        public static readonly string adAVItemsInfectedAttribute = @"RES-PPA-AVItemsInfected";
        public static readonly string adAVItemsCleanedAttribute = @"RES-PPA-AVItemsCleaned";
        public static readonly string adAVItemsMovedAttribute = @"RES-PPA-AVItemsMovedNo";
        public static readonly string adAVItemsDeletedAttribute = @"RES-PPA-AVItemsDeletedNo";
        public static readonly string adAVItemsPermanentAttribute = @"RES-PPA-AVItemsPermanent";

        public static readonly string adISImportsCount = @"RES-PPA-ImportsCounter";

        /// <summary>
        /// Defaults for one antivirus engine entry, used with the attribute names above: the type
        /// text, the 32-bit and 64-bit engine folders, and plugin folder names db1 and db2.
        /// </summary>
        public static readonly string adAVBDFTypeValue = @"BitDefender";
        public static readonly string adAVBDFEngine32PathValue = @"BitDefender\BitDefender SDK\redist\win32\";
        public static readonly string adAVBDFEngine64PathValue = @"BitDefender\BitDefender SDK\redist\x64\";
        public static readonly string adAVEnginePluginOnePathAttribute = @"db1";
        public static readonly string adAVEnginePluginTwoPathAttribute = @"db2";

        /// <summary>
        /// Default flags for a new entry. It is enabled, and quarantine, started, update running,
        /// update disabled and update now are all off.
        /// </summary>
        public static readonly bool adAVBDFEnabledValue = true;
        public static readonly bool adAVBDFQuarantineEnabledValue = false;
        public static readonly bool adAVBDFStartedSuccessfullyValue = false;
        public static readonly bool adAVBDFUpdateRunningValue = false;
        public static readonly bool adAVBDFUpdateDisabledValue = false;
        public static readonly bool adAVBDFUpdateNowValue = false;

        public static readonly string adAVBDFUpdate32bitValue = @"http://upgrade.bitdefender.com/av32bit";
        public static readonly string adAVBDFUpdate64bitValue = @"http://upgrade.bitdefender.com/av64bit";
        /// <summary>
        /// Default update interval of two hours, from TimeSpan(2, 0, 0).
        /// </summary>
        public static readonly TimeSpan adAVBDFUpdatesValue = new TimeSpan(2, 0, 0);
        public static readonly bool adAVBDFAlertValue = false;
        public static readonly bool adAVBDFSendAlertValue = false;
        public static readonly string adAVBDFLicenseKeyValue = @"<AV_LICENSE_KEY>";
        #endregion
        #region Monitoring attributes
        /// <summary>
        /// Path of the monitoring message queue. DefaultMonitoringQueueName further down gives the
        /// default queue name.
        /// </summary>
        public static readonly string adMonitorMsgQueueAttribute = @"RES-PPA-monitorQueuePath";
        #endregion

        #region Web interface attributes
        /// <summary>
        /// Website name, and whether SSL is on, for the web interface object.
        /// </summary>
        public static readonly string adWebsiteNameAttribute = @"RES-PPA-websiteName";
        public static readonly string adWebsiteSSLEnabledAttribute = @"RES-PPA-websiteSSLEnabled";
        #endregion

        #region Admin Groups
        /// <summary>
        /// Group names. The four descriptions below follow the same order: users, administrators,
        /// auditors and compliance officers.
        /// </summary>
        public static readonly string adminGroupNameUsers = @"AlbeNix Archiver Users";
        public static readonly string adminGroupNameAdministrators = @"AlbeNix Archiver Administrators";
        public static readonly string adminGroupNameAuditors = @"AlbeNix Archiver Auditors";
        public static readonly string adminGroupNameComplianceOfficers = @"AlbeNix Archiver Compliance Officers";

        public static readonly string adminGroupNameUsersDescription = @"Contains all users with AlbeNix Archiver user access.";
        public static readonly string adminGroupNameAdministratorsDescription = @"Contains all users with AlbeNix Archiver administrator access.";
        public static readonly string adminGroupNameAuditorsDescription = @"Contains all users with AlbeNix Archiver auditor access.";
        public static readonly string adminGroupNameComplianceOfficersDescription = @"Contains all users with AlbeNix Archiver compliance officer access.";
        #endregion

        #endregion

        #region Passwords used for DB
        public static readonly string ConnectionStringPassword = @"<DB_PASSWORD>";
        #endregion

        
        #region Defaults for web interface
        /// <summary>
        /// Application name and application pool name for the web interface.
        /// </summary>
        public static readonly string DefaultWebInterfaceApplicationName = @"PPA";
        public static readonly string WebUIAppPoolName = @"AlbeNixArchiverAppPool";
        #endregion

        #region Registry Keys and Value Names
        #region Common Registry Value Names
        /// <summary>
        /// From here on, the texts are registry value names, which name entries inside a key. They
        /// are not key paths like regPPAPath.
        /// </summary>
        public static readonly string regTempPath = @"TempPath";
        #endregion
        #region AntiVirus

        /// <summary>
        /// Value names holding the folder paths of the antivirus component, the metadata extractor
        /// and the metadata storage and data storage drivers.
        /// </summary>
        public static readonly string regAntiVirusComponentPathValueName = @"AntiVirusComponentPath";
        
        #endregion
        #region Metadata Extractor
        public static readonly string regMetaDataExtractorComponentPathValueName = @"MetaDataExtractorComponentPath";
        #endregion
        #region Metadata Storage
        public static readonly string regMetaDataStorageDriverPathValueName = @"MetaDataStorageDriverPath";
        #endregion
        #region Data Storage
        public static readonly string regDataStorageDriverPathValueName = @"DataStorageDriverPath";
        #endregion

        #region Monitoring
        public static readonly string regMonitoringComponentPathValueName = @"MonitoringComponentPath";
        /// <summary>
        /// Monitoring settings: the log path, and the SMTP server, port, sender and recipient for
        /// mail notifications.
        /// </summary>
        public static readonly string regMonitoringLogPathValueName = @"LogPath";
        public static readonly string regMonitoringMailServerNameValueName = @"SmtpServerName";
        public static readonly string regMonitoringMailServerPortValueName = @"SmtpServerPort";
        public static readonly string regMonitoringMailNotificationFrom = @"SmtpNotificationFrom";
        public static readonly string regMonitoringMailNotificationTo = @"SmtpNotificationTo";
        #endregion
        
        #region Pst extractor
        public static readonly string regPstExtractorProcessPath = @"PstExtractorProcessPath";
        #endregion


        #region General
        /// <summary>
        /// General switches for forcing a licence check and for running SQL scripts at startup.
        /// </summary>
        public static readonly string regForceLicenseCheckNow = @"ForceLicenseCheck";
        public static readonly string regRunSQLScriptsOnStartup = @"RunSQLScriptsOnStartup";

        public static readonly string regDataVaultID = @"DataVaultID";
        public static readonly string regDataVaultName = @"DataVaultName";
        public static readonly string regISDataPath = @"ISDataPath";
        /// <summary>
        /// These two value names differ only by the final d, so take care to use the intended one.
        /// </summary>
        public static readonly string regMessageSizeLimited = @"MessageSizeLimited";
        public static readonly string regMessageSizeLimit = @"MessageSizeLimit";
        
        public static readonly string regDataPath = @"DataPath";
        public static readonly string regExtractorDebug = @"Debug";
        
        public static readonly string regAVPath = @"AVPath";
        public static readonly string regIgnoreErrors = @"IgnoreErrors";
        
        #endregion

        #endregion
        #region Attributes used for selecting your message queue details
        /// <summary>
        /// A limit of ten. QueueEventArgs below carries each message's RetryCount, which is fixed
        /// when each args object is built.
        /// </summary>
        public static readonly int MaxQueueRetryCount = 10;
        /// <summary>
        /// 3.75 * 1024 * 1024 is exactly 3,932,160, so Math.Floor changes nothing and the cast to
        /// int loses nothing. The result sits 262,144 bytes under 4 MiB (4,194,304).
        /// </summary>
        public static readonly int MaxQueueMessageSize = (int)Math.Floor(3.75 * 1024 * 1024) ;
        #endregion


        #region AV Constants
        // File Patterns
        /// <summary>
        /// File pattern to search for antivirus component to load
        /// </summary>
        public static readonly string AntiVirusComponentSearchFilter = @"AlbeNix.Archiver.AV.*.dll";
        /// <summary>
        /// Namespace to search for inside a component
        /// </summary>
        public static readonly string AntiVirusComponentNamespace = @"AlbeNix.Archiver.AV.BitDefender.AntiVirusScanner";

        /// <summary>
        /// Three attempts each for antivirus updates and for installs.
        /// </summary>
        public static readonly int MAXANTIVIRUSUPDATETRIES = 3;
        public static readonly int MAXANTIVIRUSINSTALLTRIES = 3;
        #endregion

        #region DataStorage Module constants
        /// <summary>
        /// Namespace of data storage drivers
        /// </summary>
        public static readonly string DataStorageComponentNamespace = "QuariTo.AlbeNix.Archiver.Data.Storage.Driver";
        /// <summary>
        /// What is the default compression method for content
        /// </summary>
        public static readonly CompressionMethod DefaultDataStorageCompression = CompressionMethod.GZIP;
        /// <summary>
        /// What is the default encryption method for content
        /// </summary>
        public static readonly EncryptionMethod DefaultDataStorageEncryption = EncryptionMethod.NONE;

        /// <summary>
        /// A fixed run of eight asterisks, regardless of the length of any real password.
        /// </summary>
        public static readonly string DefaultPassword = "********";
        #endregion

        #region Metadata Extractor Module constants
        /// <summary>
        /// File search pattern in which * matches any run of characters. For example, it matches
        /// "AlbeNix.Archiver.Metadata.Extractor.Pst.dll" but not a file without the .dll
        /// extension.
        /// </summary>
        public static readonly string MetadataExtractorComponentSearchFilter = "AlbeNix.Archiver.Metadata.Extractor.*.dll";
        /// <summary>
        /// Full type name to look for inside each extractor assembly that the file filter matches.
        /// The filter matches file names, while this string names a type, which is why only this
        /// one carries the QuariTo prefix.
        /// </summary>
        public static readonly string MetadataExtractorComponentNamespace = "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Extractor";
        #endregion

        #region Metadata Storage Module constants
        /// <summary>
        /// Type name to load for a metadata storage driver, in the same form as
        /// DataStorageComponentNamespace.
        /// </summary>
        public static readonly string MetadataStorageComponentNamespace = "QuariTo.AlbeNix.Archiver.Metadata.Storage.Driver";
        // Enumerated flags to store against a message
        public static readonly string MetadataStorageFlag_CONTENTDEL = @"CONTENTDEL";
        /// <summary>
        /// Short flag codes stored against a message, none longer than ten characters. DEL also
        /// occurs inside CONTENTDEL, MARK_ISDEL, MARK_ARDEL, NO_AR_DEL and NO_IS_DEL, so flags must
        /// be compared as whole values to tell them apart.
        /// </summary>
        public static readonly string MetadataStorageFlag_ENCRYPT = @"ENCRYPT";
        public static readonly string MetadataStorageFlag_ISCREM = @"ISCREM";
        public static readonly string MetadataStorageFlag_AVSCAN = @"AVSCAN";
        public static readonly string MetadataStorageFlag_NOOWNER = @"NOOWNER";
        public static readonly string MetadataStorageFlag_NOPASSWORD = @"NOPASSWORD";
        public static readonly string MetadataStorageFlag_PASSWORD = @"PASSWORD";
        public static readonly string MetadataStorageFlag_VIRUS = @"VIRUS";
        public static readonly string MetadataStorageFlag_DEL = @"DEL";
        public static readonly string MetadataStorageFlag_ISREM = @"ISREM";
        /// <summary>
        /// Stored codes differ from field names here: MARKED_IS_DEL stores MARK_ISDEL, and
        /// MARKED_AR_DEL stores MARK_ARDEL. Stored data matches the value, not the field name.
        /// </summary>
        public static readonly string MetadataStorageFlag_MARKED_IS_DEL = @"MARK_ISDEL";
        public static readonly string MetadataStorageFlag_MARKED_AR_DEL = @"MARK_ARDEL";
        public static readonly string MetadataStorageFlag_NO_STUB = @"NO_STUB";
        public static readonly string MetadataStorageFlag_NO_AR_DEL = @"NO_AR_DEL";
        public static readonly string MetadataStorageFlag_NO_IS_DEL = @"NO_IS_DEL";
        #endregion

        #region Types of Audit Log
        // Enumerated types for audit log
        public static readonly string auditLogTypeAdvancedSearch = @"A_SEARCH";
        /// <summary>
        /// Audit log type codes, each at most ten characters, as in AVDB_UPDAT for an antivirus
        /// update.
        /// </summary>
        public static readonly string auditLogTypeSimpleSearch = @"S_SEARCH";
        public static readonly string auditLogTypeDataRead = @"DATA_READ";
        public static readonly string auditLogTypeDataWrite = @"DATA_WRITE";
        public static readonly string auditLogTypeRestore = @"RESTORE";
        public static readonly string auditLogTypeSetOwner = @"SET_OWNER";
        public static readonly string auditLogTypeSetPassword = @"SET_PASS";
        public static readonly string auditLogTypeSetPermission = @"SET_PERM";
        public static readonly string auditLogTypeUnsetPermission = @"UNSET_PERM";
        public static readonly string auditLogTypeDeleteArchiver = @"DEL_ARCH";
        public static readonly string auditLogTypeDeleteInformationStore = @"DEL_IS";
        public static readonly string auditLogTypeCreateDataVault = @"NEW_DVAULT";
        public static readonly string auditLogTypeRemoveDataVault = @"DEL_DVAULT";
        /// <summary>
        /// The infection codes share the INFECTED_ prefix and differ only in the last letter: F, P,
        /// C, M and D, matching the found, permanent, disinfected, moved and deleted field names.
        /// </summary>
        public static readonly string auditLogTypeInfectedFound = @"INFECTED_F";
        public static readonly string auditLogTypeSuspiciousFound = @"SUSPICIOUS";
        public static readonly string auditLogTypePermanentInfectedFound = @"INFECTED_P";
        public static readonly string auditLogTypeInfectedDisinfected = @"INFECTED_C";
        public static readonly string auditLogTypeInfectedMoved = @"INFECTED_M";
        public static readonly string auditLogTypeInfectedDeleted = @"INFECTED_D";
        public static readonly string auditLogTypeAntiVirusUpdated = @"AVDB_UPDAT";
        #endregion
        
        #region Monitoring Module constants

        /// <summary>
        /// File pattern and type name for monitoring components, in the same form as the extractor
        /// pair above.
        /// </summary>
        public static readonly string MonitoringComponentSearchFilter = "AlbeNix.Archiver.Monitoring.*.dll";
        public static readonly string MonitoringComponentNamespace = "QuariTo.AlbeNix.Archiver.Monitoring.Notifier";
        #endregion

        #region Remoting Ports
        // Remoting port for archive service
        public static readonly int DefaultDotNetRemotingChannel = 8015;
        // Remoting port of Monitor Service
        public static readonly int DefaultMonitorDotNetRemotingChannel = 8016;
        // Remoting port of FileSystem Service
        public static readonly int DefaultFSDotNetRemotingChannel = 8017;
        // Remoting port of IS Service
        public static readonly int DefaultISDotNetRemotingChannel = 8018;
        // Remoting port of PST Service
        public static readonly int DefaultPstDotNetRemotingChannel = 8019;
        #endregion

        #region Various Queue names
        // Default Information Store Event Queue 
        public static readonly string DefaultISEventQueueName = @"AlbeNix.Archiver.IS.Events";
        // Default Information Store Event Ack Queue Name
        public static readonly string DefaultISEventAckQueueName = @"AlbeNix.Archiver.IS.Events.Ack";
        // Default Queue for fault tolerance for data processed by Archiver Service
        public static readonly string DefaultArchiverDataFailedQueueName = @"AlbeNix.Archiver.DataFailed";
        // Default Queue for Data Check to pass messages to AntiVirus module
        public static readonly string DefaultArchiverDataCheckQueueName = @"AlbeNix.Archiver.AntiVirus";
        // Default Queue for Data Storage to pass messages to Data Storage Driver
        public static readonly string DefaultArchiverDataStorageQueueName = @"AlbeNix.Archiver.Data.Storage";
        // Default Queue for Metadata Storage to pass messages to Metadata Storage Driver
        public static readonly string DefaultArchiverMetaDataStorageQueueName = @"AlbeNix.Archiver.Metadata.Storage";
        // Default Metadata Storage driver to load
        public static readonly string DefaultArchiverMetaDataStorageDriverName = MSSQLMetaDataStorageDriverName;

        // Default Queue for Metadata Extractor to pass messages to Metadata Extractor Driver
        public static readonly string DefaultArchiverMetaDataExtractorQueueName = @"AlbeNix.Archiver.Metadata.Extractor";
        
        // Default Queue for Restore Service to pass to Restore driver
        public static readonly string DefaultArchiverRestoreQueueName = @"AlbeNix.Archiver.Restore";

        // Default name of the data vault. Ensures that any archived data whose data vault id in Metada DB has been removed goes to this data vault.
        public static readonly string DefaultArchiverDataVaultName = @"[None]";
        // Default ID of the data vault. Ensures that any archived data whose data vault id in Metada DB has been removed goes to this data vault.
        public static readonly int DefaultArchiverDataVaultID = -1;

        // Default monitoring queue for monitoring module
        public static readonly string DefaultMonitoringQueueName = @"AlbeNix.Archiver.Monitor";
        #endregion
        #region Licensing Values
        // Product generation suffices
        public static readonly string licArchiverEngine = "ARA";
        /// <summary>
        /// Evaluation serials sit beside the three-letter product codes of each engine: archiver,
        /// additional archiver, file system, PST, information store and antivirus.
        /// </summary>
        public static readonly string licArchiverEvaluationSerial = "<ARCHIVER_EVALUATION_SERIAL>";
        public static readonly string licArchiverAdditionalEngine = "ADA";
        public static readonly string licFileSystemEngine = "ARF";
        public static readonly string licFileSystemEvaluationSerial = "<FILESYSTEM_EVALUATION_SERIAL>";
        public static readonly string licFileSystemPSTEngine = "ARE";
        public static readonly string licFileSystemPSTEvaluationSerial = "<FILESYSTEM_PST_EVALUATION_SERIAL>";
        public static readonly string licInformationStoreEngine = "ARI";
        public static readonly string licInformationStoreEvaluationSerial = "<INFORMATION_STORE_EVALUATION_SERIAL>";
        public static readonly string licAntiVirusEngine = "ARV";
        public static readonly string licAntiVirusEvaluationSerial = "<ANTIVIRUS_EVALUATION_SERIAL>";

        /// <summary>
        /// Single-letter licence type codes for evaluation, product and small business.
        /// </summary>
        public static readonly string licEvaluationType = "A";
        public static readonly string licProductType = "C";
        public static readonly string licSmallBusinessType = "F";
        
        #endregion 

        #region Mapi and Extended Constants
        /// <summary>
        /// A property name in a PPA: namespace. The rest below are DAV: properties or schema names
        /// of the mail store.
        /// </summary>
        public static readonly string MAPI_FLAG_IGNORE_EVENT = @"PPA:IgnoreEvent";

        public static readonly string MAPI_URL = @"DAV:href";

        public static readonly string MAPI_HIDDEN = @"DAV:ishidden";

        public static readonly string MAPI_ISFOLDER = @"DAV:isfolder";

        public static readonly string MAPI_PERMANENTURL = @"http://schemas.microsoft.com/exchange/permanenturl";

        public static readonly string MAPI_ENTRYID = @"http://schemas.microsoft.com/mapi/proptag/x0FFF0102";

        public static readonly string MAPI_MESSAGE_SIZE = @"http://schemas.microsoft.com/mapi/proptag/x0E080003";

        public static readonly string MAPI_MESSAGEID = @"urn:schemas:mailheader:message-id";

        public static readonly string MAPI_DISPLAYNAME = @"DAV:displayname";

        public static readonly string MAPI_PARENTNAME = @"DAV:parentname";

        public static readonly string MAPI_MODIFIEDDATE = @"DAV:getlastmodified";

        public static readonly string MAPI_CREATIONDATE = @"DAV:creationdate";
        public static readonly string MAPI_STOREID = @"http://schemas.microsoft.com/mapi/proptag/x0FFB0102";

        public static readonly string MAPI_SECURITY_DESCRIPTOR = @"http://schemas.microsoft.com/exchange/security/descriptor";


        /// <summary>
        /// OLE DB provider name for connecting to the mail store.
        /// </summary>
        public static readonly string exoledbProvider = "ExOLEDB.DataSource";

        /// <summary>
        /// Windows service names of the archiver, information store, file system and antivirus
        /// services.
        /// </summary>
        public static readonly string servnameArchiver = @"AlbeNix.Archiver.Service";
        public static readonly string servnameISService = @"AlbeNix.IS.Service";
        public static readonly string servnameFSService = @"AlbeNix.FS.Service";
        public static readonly string servnameBDAVService = @"AlbeNix.AV.BitDefender";

        /// <summary>
        /// Not readonly, like the three formats below and statisticsFileName, so an assignment
        /// anywhere changes it for the whole process. Argument {0} fills the segment before MBX and
        /// {1} the one after it.
        /// </summary>
        public static string EXCHANGE_URL_FORMAT = @"file://./backofficestorage/{0}/MBX/{1}";

        public static string EXCHANGE_PUBLIC_FOLDERS_URL_FORMAT = @"file://./backofficestorage/{0}/Public Folders";

        // Get the connection strings for the Global Events from the system message store
        public static string EXCHANGE_ADMIN_MAILBOX_STORE_CONN_STR = @"file://./backofficestorage/ADMIN/{0}/MBX/SystemMailbox{{{1}}}/StoreEvents/GlobalEvents/";
        /// <summary>
        /// In string.Format, a doubled brace is a literal brace, so {{{1}}} writes the second
        /// argument wrapped in braces. With abc, this gives SystemMailbox{abc} in the line above
        /// and StoreEvents{abc} here. Both templates need two arguments.
        /// </summary>
        public static string EXCHANGE_ADMIN_PUBLIC_FOLDER_CONN_STR = @"file://./backofficestorage/ADMIN/{0}/public folders/Non_ipm_subtree/StoreEvents{{{1}}}/GlobalEvents/";
        #endregion


        #region Diagnostics Output
        /// <summary>
        /// A bare file name, with no folder joined to it here.
        /// </summary>
        public static string statisticsFileName = @"statistics.xml";
        #endregion
        #region Error codes in messages during exceptions
        /// <summary>
        /// Short codes naming the stage at which an exception happened, with GENERAL for anything
        /// else.
        /// </summary>
        public static readonly string ERR_DATA_CHECK = "DATA_CHECK";
        public static readonly string ERR_DATA_STORE = "DATA_STORE";
        public static readonly string ERR_META_STORE = "META_STORE";
        public static readonly string ERR_META_EXTR = "META_EXTR";
        public static readonly string ERR_DATA_ENTRY = "DATA_ENTRY";
        public static readonly string ERR_GENERAL = "GENERAL";
        #endregion
    }
    #region Component Load Event Arg classes
    /// <summary>
    /// Carries the XML document handed in at construction. It doesn't derive from EventArgs, unlike
    /// QueueEventArgs, and has no setter, so the reference stays fixed, though the document itself
    /// can still be changed through it.
    /// </summary>
    public class ComponentLoadEventArgs
    {
        private System.Xml.XmlDocument _XmlLoadData;

        public ComponentLoadEventArgs(System.Xml.XmlDocument xmlDoc)
        {
            _XmlLoadData = xmlDoc;
        }

        public System.Xml.XmlDocument XmlLoadData
        {
            get { return _XmlLoadData; }
        }
    }
    /// <summary>
    /// Wraps the exception from a failed component load. ErrException returns it exactly as given,
    /// including null.
    /// </summary>
    public class ComponentLoadErrorEventArgs
    {
        private Exception _ex;

        public ComponentLoadErrorEventArgs(Exception ex)
        {
            _ex = ex;
        }

        public Exception ErrException
        {
            get { return _ex; }
        }
    }
    #endregion
    #region Queue event args
    /// <summary>
    /// Passed to a queue message handler: the message as XML, the MSMQ transaction it arrived in,
    /// and how many times it has been retried. Retry is the one value a handler reports back, and
    /// it becomes true only through Requeue.
    /// </summary>
    public class QueueEventArgs : EventArgs
    {
        /// <summary>
        /// Only stored and exposed here, never committed or disposed, so whoever created it keeps
        /// ownership.
        /// </summary>
        private System.Messaging.MessageQueueTransaction _Transaction;
        private System.Xml.XmlDocument _xmlDoc;

        private bool _retry;
        private int _retryCount;

        /// <summary>
        /// No argument is checked, so a null document or transaction passes straight through. Retry
        /// always starts false, and RetryCount is fixed here; Requeue doesn't raise it.
        /// </summary>
        public QueueEventArgs(System.Xml.XmlDocument Data, System.Messaging.MessageQueueTransaction Transaction, int RetryCount)
        {
            _xmlDoc = Data;
            _Transaction = Transaction;
            _retryCount = RetryCount;
            _retry = false;
        }
        /// <summary>
        /// The setter replaces the document without marking a retry, unlike Requeue.
        /// </summary>
        public System.Xml.XmlDocument Data
        {
            get { return _xmlDoc; }
            set { _xmlDoc = value; }
        }
        public System.Messaging.MessageQueueTransaction Transaction
        {
            get { return _Transaction; }
        }

        public int RetryCount
        {
            get { return _retryCount; }
        }

        public bool Retry
        {
            get { return _retry; }
        }

        /// <summary>
        /// Marks the message for another try and swaps in the document to requeue, so a handler can
        /// requeue a changed payload. Calling it twice keeps Retry true and holds the last document
        /// given.
        /// </summary>
        public void Requeue(System.Xml.XmlDocument xmlDoc)
        {
            _retry = true;
            _xmlDoc = xmlDoc;
        }
    }
    #endregion
}
