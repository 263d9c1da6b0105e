/*
 * Numeric error codes grouped by subsystem, mostly negative and laid out by hundreds: data storage
 * at -100, metadata storage at -200, queues and monitors from -300 to -330, then component
 * loading, signals and notifications, antivirus, ADO, directory search and the entry point through
 * -900. Information store, file, performance counter and remoting codes follow to -1162, general
 * faults sit near -99999 and added codes start at -2000. Alternate names declared later reuse
 * these values.
 */
namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// Error codes table.
	/// </summary>
	public enum ErrorCodeEnum
	{

		/// <summary>
		/// Folder not found.
		/// </summary>
		FolderDoesNotExist = -1,

		//-----------------  Data storage ---------------------------------------

		UnableToConnectToDataStorage = -100,
		/// <summary>
		/// Positive although the rest of its group is negative, so a sign test will not catch it as
		/// a failure.
		/// </summary>
		FailedToSaveData = 101,
		/// <summary>
		/// Read and drop keep the group's negative sign; -102 and -103 follow the base -100, so the
		/// save code's magnitude 101 still fits the sequence.
		/// </summary>
		FailedToReadFromData = -102,
		FailedToDropInData = -103,
		//-----------------  Meta data storage ----------------------------------
		UnableToConnectToMeatadataStorage = -200,
		/// <summary>
		/// Same layout as the data group, moved to -200: the base is the connection failure, then
		/// save, read and drop at -201, -202 and -203.
		/// </summary>
		FailedToSaveMetadata = -201,
		FailedToReadFromMetadata = -202,
		FailedToDropInMetadata = -203,

		//-----------------  MSMQ -----------------------------------------------
		FailedToOpenMessageQueue = -300,
		/// <summary>
		/// Queue handling runs from -300 to -310, covering open, listen, add, transaction commit
		/// and abort, the monitors and the XML buffer listener.
		/// </summary>
		FailedToStartMessageQueueListen = -301,
		FailedToStopMessageQueueListen = -302,
		FailedToAddToMessageQueue = -303,
		FailedToCommitMessageQueueTransaction = -304,
		FailedToAbortMessageQueueTransaction = -305,
		FailedToStartStorageMonitor = -306,
		FailedToStopStorageMonitor = -307,
		QueueMonitorTimeout = -308,
		FailedToStartXMLBufferListen = -309,
		FailedToStopXMLBufferListen = -310,
		//------------------ Metadata Storage ------------------------------------
		FailedToCreateMetadataStorageQueue = -310,
		FailedToStartMetadataStorageQueue = -311,
		FailedToStopMetadataStorageQueue = -312,
		//------------------ MetadataExtract -------------------------------------
		FailedToCreateMetadataExtractorQueue = -320,
		FailedToStartMetadataExtractorQueue = -321,
		FailedToStopMetadataExtractorQueue = -322,
		FailedToExtractMetadata = -323,
		/// <summary>
		/// Attachment extraction jumps to -330, and -324 to -329 are not used by any member.
		/// </summary>
		FailedToExtractEmailAttachmentData = -330,

		FailedToLoadComponent = -400,
		FailedToUnloadComponent = -401,

		//---------------- signal error  -----------------------------------------
		FailedToStartWorkerThread = -500,
		FailedToStartTimerEvent = -501,
		FailedToStopTimerEvent = -502,
		//---------------- Notification  -----------------------------------------
		EmailNotificationNoSmtpServerConfigured = -520,
		EmailNotificationNoSmtpServerPortConfigured = -521,
		EmailNotificationNoSmtpFromConfigured = -522,
		EmailNotificationNoSmtpRecipientConfigured = -523,

		//------------------ AntiVirus error -------------------------------------
		FailedToAntiVirusScanData = -600,

		//----------------- ADO.NET Exceptions ------------------
		FailedToOpenAdoDbRecord = -700,
		FailedToOpenStreamFromAdoDbRecord = -701,
		FailedToWriteDataIntoAdoDbStream = -702,
		FailedToReadDataFromAdoDbStream = -703,
		FailedToCreateMessageFromAdoDbStream = -704,

		FailedToOverrideMessageConent = -770,

		ActiveDirectorySearchingError = -800,

		//---------------- Exception Entry Point ---------------
		DataEntryPointError = -900,

		InformationStoreWarning = -990,
		/// <summary>
		/// 991, 992, 998, 1011, 1020, 1021 and 99999 are positive like FailedToSaveData; code that
		/// treats only negatives as errors misses them.
		/// </summary>
		FailedToRestoreMessage = 991,
		FailedToRemoveMessageContent = 992,
		/// <summary>
		/// The space after the minus is only formatting; these values are -993 and -994, between
		/// InformationStoreWarning at -990 and FailedToImportMessage at -995.
		/// </summary>
		InformationStoreFailedToRead = - 993,
		InformationStoreFailedToWrite = - 994,

		FailedToImportMessage = -995,

		FailedToImportMailbox = -996,

		FailedToImportPublicFolder = -997,
		FailedToRestoreFolder = 998,
		FileReadError = -1000,

		FileWriteError = -1001,
		FileWatcherError = -1010,

		FailedToStartFileWatcher = 1011,
		ISServiceRequestProcessingError = 1020,
		ISServiceTransaportRequestProcessingError = 1021,

		/// <summary>
		/// Performance counter codes take -1100 to -1102; the PerformanceCounter and
		/// PerformanceCounterException names declared later both equal the update code, -1101.
		/// </summary>
		FailedToCreatePerformanceCounter = -1100,

		FailedToUpdatePerformanceCounter = -1101,

		FailedToStopPerformanceCounter = -1102,

		FailedToRegisterDotNetRemotingChannel = -1150,

		RemoteFileStreamingError = -1160,

		FailedToOpenRemoteFile = -1161,

		FailedToRemoveRemoteFile = -1162,

		/// <summary>
		/// The values near -99999 are reserved for general faults outside the grouped ranges.
		/// </summary>
		DataRemoverError = -99997,
		NoValidLicense = -99998,
		//---------------- Unknow -------------------------------
		UnknownError = -99999,
		/// <summary>
		/// Same magnitude as UnknownError but positive, so code that compares absolute values or
		/// drops the sign cannot tell the two apart.
		/// </summary>
		MethodNotFound = 99999,
		//---------------- Names the parts use for the codes above ----------
		QUEUE_OPEN_FAILED = FailedToOpenMessageQueue, ServiceBufferQueueMonitorNotCreated = FailedToOpenMessageQueue,
		QUEUE_LISTEN_FAILED = FailedToStartMessageQueueListen, DataCheckQueueWontStart = FailedToStartMessageQueueListen,
		QUEUE_LISTEN_FAILED_STOP = FailedToStopMessageQueueListen, DataCheckQueueWontStop = FailedToStopMessageQueueListen,
		/// <summary>
		/// Four names resolve to FailedToAddToMessageQueue, -303, so a stored code does not show
		/// which of them was used.
		/// </summary>
		queueError = FailedToAddToMessageQueue, DataCheckQueueFailure = FailedToAddToMessageQueue, DS_AddToMetaDataExtractorQueueFailure = FailedToAddToMessageQueue, MonitoringServiceQueuingFailure = FailedToAddToMessageQueue,
		FAILEDTOCONNECTDATASTORAGE = UnableToConnectToDataStorage, ERROR_CODE_CONNECTING_TO_DB = UnableToConnectToDataStorage, Lib_SQLBadConnection = UnableToConnectToDataStorage,
		/// <summary>
		/// FAILEDTOUPDATEDATASTORAGE equals FailedToSaveData and so is the positive 101, not a
		/// negative code.
		/// </summary>
		FAILEDTOUPDATEDATASTORAGE = FailedToSaveData, FAILEDTOREADDATA = FailedToReadFromData, ERROR_CODE_QUERYING_DB = FailedToReadFromData, ERROR_CODE_DROPPING_DB_OBJECT = FailedToDropInData,
		PPA_METADATA_STORE_CONN_ERR = UnableToConnectToMeatadataStorage, PPA_ERR_MetaStorageConnection = UnableToConnectToMeatadataStorage,
		PPA_METADATA_STORE_GENERAL = FailedToSaveMetadata, PPA_ERR_MetaStorage = FailedToSaveMetadata,
		METADATA_EXTRACTOR_ERROR = FailedToExtractMetadata, ERR_EmailExtractorNew = FailedToExtractMetadata, ERR_EmailExtractorAttach = FailedToExtractEmailAttachmentData,
		LoadingMetaStorageDriverFailed = FailedToLoadComponent, MonitoringServiceComponentLoadFailed = FailedToLoadComponent,
		CONFIG_MAILSERVERNAME_NOT_GIVEN = EmailNotificationNoSmtpServerConfigured, CONFIG_MAILSERVERPORT_NOT_GIVEN = EmailNotificationNoSmtpServerPortConfigured,
		NOTIFICATIONEMAIL_FROM_IS_MISSING_OR_EMPTY = EmailNotificationNoSmtpFromConfigured, NOTIFICATIONEMAIL_RECIPIENT_IS_MISSING = EmailNotificationNoSmtpRecipientConfigured,
		UnhandledAntiVirusException = FailedToAntiVirusScanData, PPA_NoArchiverObject = ActiveDirectorySearchingError,
		RestoreError = FailedToRestoreMessage, Restorer_E_UpdatingStubbedMessages = FailedToRemoveMessageContent, FILE_NOT_FOUND = FileReadError,
		PerformanceCounter = FailedToUpdatePerformanceCounter, PerformanceCounterException = FailedToUpdatePerformanceCounter,
		UnsuccessfulDotNetRegister = FailedToRegisterDotNetRemotingChannel, ContentRemoverGeneralError = DataRemoverError,
		InvalidLicense = NoValidLicense, LICENSE_INVALID = NoValidLicense,
		/// <summary>
		/// Five names fold into UnknownError, -99999; a logged Critical reads back the same as
		/// GenericError or InternalError.
		/// </summary>
		UnhandledException = UnknownError, GenericError = UnknownError, InternalError = UnknownError, Critical = UnknownError, PPA_FatalExceptionError = UnknownError,
		//---------------- Codes the parts add -------------------------------
		ARCHIVER_NOT_RUNNING = -2000, DesignError = -2001, InvalidArgument = -2002, objectError = -2003, initialize = -2004, eventStart = -2005, eventStop = -2006,
		databaseConnectionTest = -2007, ErrorEncodingUrl = -2008, NoDataInTransmission = -2009, SendingOfMessageDataFailure = -2010, XMLOutputError = -2011,
		TRANSACTION_HANDLING_HALTED = -2012, DS_BadConfig = -2013, DS_StubConstruction = -2014, DS_StubStartup = -2015, DS_StubShutdown = -2016,
		DS_wmiLargeMessageHandlingTimerError = -2017, DS_wmiLargeMessageHandlingShutdownError = -2018, MDE_SM_StubInitializingFailed = -2019, MDE_SM_StubShutdownFailed = -2020,
		MonitoringServiceConstructorFailure = -2021, MonitoringServiceStartFailure = -2022, MonitoringServiceStopFailure = -2023,
		/// <summary>
		/// Driver and database codes restart at -2030, leaving -2024 to -2029 unused; -2038 and
		/// -2039 are also skipped before the codes at -2040.
		/// </summary>
		Driver_GeneralError = -2030, Driver_DataError = -2031, ERROR_CODE_RUNNING_SQL_SCRIPT = -2032, DB_CREATE_OBJECT = -2033, DB_DROP_OBJECT_EXIST = -2034,
		PPA_METADATA_QUERY_DEBUG = -2035, PPA_WARN_MetaStorage = -2036, PPA_WARN_MetaStorageConnection = -2037,
		ERR_Debug = -2040, ERR_NODETAILS = -2041, FILTER_ERROR = -2042,
	}
}
