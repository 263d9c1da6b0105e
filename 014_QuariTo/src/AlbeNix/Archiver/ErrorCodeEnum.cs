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
		FailedToReadFromData = -102,
		FailedToDropInData = -103,
		//-----------------  Meta data storage ----------------------------------
		UnableToConnectToMeatadataStorage = -200,
		FailedToSaveMetadata = -201,
		FailedToReadFromMetadata = -202,
		FailedToDropInMetadata = -203,

		//-----------------  MSMQ -----------------------------------------------
		FailedToOpenMessageQueue = -300,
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
		MethodNotFound = 99999,
	}
}
