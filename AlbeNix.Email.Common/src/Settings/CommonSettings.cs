using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Registry;

namespace QuariTo.AlbeNix.Email.Common.Settings
{
	/// <summary>
	/// Common settings
	/// </summary>
	[Serializable]
	public class CommonSettings
	{
		/// <summary>
		/// The single product type used to find the installation folder. Anything that reads the
		/// install path for this library should use this constant so both resolve to the same
		/// folder.
		/// </summary>
		public const ProductTypeEnum PRODUCT_TYPE = ProductTypeEnum.UniversalEmailShield;
		
		/// <summary>
		/// Loads every setting into this instance when it is created, and never lets an exception
		/// escape. If loading fails, each property keeps the value set by its field initializer:
		/// "Mutex" lock types, "Debug" log levels, a 10-second DNSWL timeout, the maximum TimeSpan
		/// for word phrase searches, IPC port 8017, false for the flags with an initializer, and
		/// the type's default for every other field. Callers cannot tell from the object alone
		/// whether the file was read, so they only see defaults and nulls.
		/// </summary>
		public CommonSettings() 
		{
			// load the settings from the XML configuration file
			try
			{
				// The file name is fixed and resolved against the installation path for
				// PRODUCT_TYPE. Changing PRODUCT_TYPE moves the folder that is searched. Renaming
				// the file stops the settings from being found, but no error is raised, because
				// the catch below absorbs the failure.
				string configFile = Path.Combine(ProductInformation.GetPath(CommonSettings.PRODUCT_TYPE, 
					AlbeNixPathEnum.InstallationPath), "AlbeNix.Email.Common.dll.config");
				// The loader is given this type and this instance, so it fills the properties
				// declared on CommonSettings. A setting missing from the file leaves its field as
				// initialized, so the StringCollection order lists and the plain string settings
				// stay null unless the file names them.
				SettingLoader.Load(configFile, typeof(CommonSettings), this);
			} 
			catch(Exception e)
			{
				// Loading errors go to a fixed file rather than the product log. The logging
				// settings themselves come from this load, so they may not be available yet.
				string errorLogPath = @"c:\ppe8_err.log";

				// The delete and the write each have their own try. A failed delete still lets the
				// write run, and a failed write is ignored, so the constructor finishes either
				// way. Only the latest loading error is kept in the file.
				try 
				{
					if (File.Exists(errorLogPath))
						File.Delete(errorLogPath);
				}
				catch
				{
				}

				try
				{
					// e.ToString() records the exception type, message and stack trace, including
					// any inner exceptions, which identifies the step that failed.
					File.WriteAllText(errorLogPath, e.ToString());
				}
				catch
				{
				}
			}
		}

		private string _ProductTypeName;
        /// <summary>
        /// Gets or sets the product type name
        /// </summary>
        public string ProductTypeName
        {
            get { return this._ProductTypeName; }
            set { this._ProductTypeName = value; }
        }

		/// <summary>
		/// A short, so a configured value above 32767 cannot be held and will fail to load.
		/// </summary>
		private short _AlbeNixVersion;
        /// <summary>
        /// Gets or sets the AlbeNix Version
        /// </summary>
        public short AlbeNixVersion
        {
            get { return this._AlbeNixVersion; }
            set { this._AlbeNixVersion = value; }
        }

		private int _RemotePort;
        /// <summary>
        /// Gets or sets the Remote Port
        /// </summary>
        public int RemotePort
        {
            get { return this._RemotePort; }
            set { this._RemotePort = value; }
        }

		private int _SisaRemotePort;
        /// <summary>
        /// Gets or sets the SISA Remote Port
        /// </summary>
        public int SisaRemotePort
        {
            get { return this._SisaRemotePort; }
            set { this._SisaRemotePort = value; }
        }

		private string _AdministrationLogName;
        /// <summary>
        /// Gets or sets the Administration Log Name
        /// </summary>
        public string AdministrationLogName
        {
            get { return this._AdministrationLogName; }
            set { this._AdministrationLogName = value; }
        }

		private string _AdministrationLogFilename;
        /// <summary>
        /// Gets or sets the Administration Log Filename
        /// </summary>
        public string AdministrationLogFilename
        {
            get { return this._AdministrationLogFilename; }
            set { this._AdministrationLogFilename = value; }
        }

		/// <summary>
		/// Maximum sizes are kept as text, so units or suffixes are interpreted by the log writer,
		/// not checked here.
		/// </summary>
		private string _AdministrationLogMaxSize;
        /// <summary>
        /// Gets or sets the Administration Log Maximum Size
        /// </summary>
        public string AdministrationLogMaxSize
        {
            get { return this._AdministrationLogMaxSize; }
            set { this._AdministrationLogMaxSize = value; }
        }

		/// <summary>
		/// Default lock type used when the configuration leaves this unset. It is a string, so
		/// whatever reads it must accept exactly this spelling.
		/// </summary>
		private string _AdministrationLogLockType = "Mutex";
        /// <summary>
        /// Gets or sets the administration log lock type
        /// </summary>
        public string AdministrationLogLockType
        {
            get { return this._AdministrationLogLockType; }
            set { this._AdministrationLogLockType = value; }
        }

		private string _DataManagerServiceName;
        /// <summary>
        /// Gets or sets the name of the data manager service
        /// </summary>
        public string DataManagerServiceName
        {
            get { return this._DataManagerServiceName; }
            set { this._DataManagerServiceName = value; }
        }

		private string _ConfigurationPipeName; 
        /// <summary>
        /// Gets or sets the configuration pipe name
        /// </summary>
        public string ConfigurationPipeName
        {
            get { return this._ConfigurationPipeName; }
            set { this._ConfigurationPipeName = value; }
        }

		private string _SinkLogName;
        /// <summary>
        /// Gets or sets the name of the SMTP Sink log
        /// </summary>
        public string SinkLogName
        {
            get { return this._SinkLogName; }
            set { this._SinkLogName = value; }
        }

		private string _SinkLogFilename;
        /// <summary>
        /// Gets or sets the name of the SMTP Sink log file
        /// </summary>
        public string SinkLogFilename
        {
            get { return this._SinkLogFilename; }
            set { this._SinkLogFilename = value; }
        }

		private string _SinkLogMaxSize;
        /// <summary>
        /// Gets or sets the maximum size of the SMTP Sink log file
        /// </summary>
        public string SinkLogMaxSize
        {
            get { return this._SinkLogMaxSize; }
            set { this._SinkLogMaxSize = value; }
        }

		/// <summary>
		/// Same default as the administration log, so both logs use the same locking unless the
		/// file overrides one of them.
		/// </summary>
		private string _SinkLogLockType = "Mutex";
		/// <summary>
		/// Gets or sets the log lock type to use
		/// </summary>
		public string SinkLogLockType
		{
			get { return this._SinkLogLockType; }
			set { this._SinkLogLockType = value; }
		}

		/// <summary>
		/// Declared as a TimeSpan even though the summary speaks of milliseconds. The unit in the
		/// file depends on how the loader converts text to a TimeSpan, and an unset value is
		/// TimeSpan.Zero.
		/// </summary>
		private TimeSpan _SinkSmtpHandlerTimeout;
        /// <summary>
        /// Gets or sets the number of milliseconds before the SMTP handler shuts itself down.
        /// </summary>
        public TimeSpan SinkSmtpHandlerTimeout
        {
            get { return this._SinkSmtpHandlerTimeout; }
            set { this._SinkSmtpHandlerTimeout = value; }
        }

		private bool _SinkAutoStartProcessor;
        /// <summary>
        /// Gets or sets whether the SMTP Sink should automatically start the processor if it is Stopped.
        /// </summary>
        public bool SinkAutoStartProcessor
        {
            get { return this._SinkAutoStartProcessor; }
            set { this._SinkAutoStartProcessor = value; }
        }

		private string _SinkPickupFilenamePrefix;
        /// <summary>
        /// Gets or sets the filename prefix to use for SMTP message files waiting to be processed
        /// </summary>
        public string SinkPickupFilenamePrefix
        {
            get { return this._SinkPickupFilenamePrefix; }
            set { this._SinkPickupFilenamePrefix = value; }
        }

		private string _SinkPendingFilenamePrefix;
        /// <summary>
        /// Gets or sets the pending filename prefix to use for when SMTP messages are being processed.
        /// </summary>
        public string SinkPendingFilenamePrefix
        {
            get { return this._SinkPendingFilenamePrefix; }
            set { this._SinkPendingFilenamePrefix = value; }
        }

		/// <summary>
		/// Zero means the history count is not limited; a negative value is not rejected here.
		/// </summary>
		private int _SinkMaxPendingFileHistoryCount;
        /// <summary>
        /// Gets or sets the maximum number of pending files to keep in history.  If set to zero, then it doesn't 
        /// matter how many are kept.
        /// </summary>
        public int SinkMaxPendingFileHistoryCount
        {
            get { return this._SinkMaxPendingFileHistoryCount; }
            set { this._SinkMaxPendingFileHistoryCount = value; }
        }

		/// <summary>
		/// Defaults to 0 if the file leaves it out, not to the 1 that the property's own summary
		/// recommends.
		/// </summary>
		private int _SinkInstanceId;
        /// <summary>
        /// Gets or sets the instance ID of the SMTP Sink. This should usually be set to 1 unless you are running multiple instances of the SMTP Sink on a single machine.
        /// </summary>
        public int SinkInstanceId
        {
            get { return this._SinkInstanceId; }
            set { this._SinkInstanceId = value; }
        }



		private string _SinkProcessorComputer;
        /// <summary>
        /// Gets or sets the computer or IP address of the processor - if this is AlbeNix Edition
        /// </summary>
        public string SinkProcessorComputer
        {
            get { return this._SinkProcessorComputer; }
            set { this._SinkProcessorComputer = value; }
        }

		private string _SinkForkHeaderName;
        /// <summary>
        /// Gets or sets the fork header name
        /// </summary>
        public string SinkForkHeaderName
        {
            get { return this._SinkForkHeaderName; }
            set { this._SinkForkHeaderName = value; }
        }

		private bool _SinkUseTcp = false;
        /// <summary>
        /// Gets or sets whether the Sink service should use TCP to communicate to the local processor - Consumer Edition
        /// </summary>
        public bool SinkUseTcp
        {
            get { return this._SinkUseTcp; }
            set { this._SinkUseTcp = value; }
        }

		private int _SinkTcpPort;
        /// <summary>
        /// Gets or sets the TCP port on which to communicate between the processor and the Sink if UseTcp is enabled. This is used when operating in Consumer Edition.
        /// </summary>
        public int SinkTcpPort
        {
            get { return this._SinkTcpPort; }
            set { this._SinkTcpPort = value; }
        }

		/// <summary>
		/// An unset value is TimeSpan.Zero, which a lookup could treat as an immediate timeout. The
		/// same applies to the other TimeSpan settings here that have no initializer.
		/// </summary>
		private TimeSpan _DNSBLLookupTimeout;
        /// <summary>
        /// Gets or sets the number of milliseconds to wait for a dnsbl host to respond before assuming it's down.
        /// </summary>
        public TimeSpan DNSBLLookupTimeout
        {
            get { return this._DNSBLLookupTimeout; }
            set { this._DNSBLLookupTimeout = value; }
        }

		private TimeSpan _AntiVirusMaxWaitForStartedStatus;
        /// <summary>
        /// Gets or sets the maximum number of milliseconds to wait for the anti-virus to release from locks.
        /// </summary>
        public TimeSpan AntiVirusMaxWaitForStartedStatus
        {
            get { return this._AntiVirusMaxWaitForStartedStatus; }
            set { this._AntiVirusMaxWaitForStartedStatus = value; }
        }

		private TimeSpan _POP3DownloadThreadPause;
        /// <summary>
        /// Gets or sets the number of milliseconds to pause the POP3 download thread each time it wakes up.
        /// </summary>
        public TimeSpan POP3DownloadThreadPause
        {
            get { return this._POP3DownloadThreadPause; }
            set { this._POP3DownloadThreadPause = value; }
        }

		private TimeSpan _SURBLLookupTimeout;
        /// <summary>
        /// Gets or sets the number of milliseconds to wait for a surbl lookup before assuming it fails.
        /// </summary>
        public TimeSpan SURBLLookupTimeout
        {
            get { return this._SURBLLookupTimeout; }
            set { this._SURBLLookupTimeout = value; }
        }

		/// <summary>
		/// Zero when unset; nothing here enforces a minimum of one.
		/// </summary>
		private int _BayesianMaxConcurentLearnings;
        /// <summary>
        /// Gets or sets the number of concurent learnings to be performed by the Bayesian learner.
        /// </summary>
        public int BayesianMaxConcurentLearnings
        {
            get { return this._BayesianMaxConcurentLearnings; }
            set { this._BayesianMaxConcurentLearnings = value; }
        }

		private TimeSpan _AntiVirusScanningTimeout;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds for an anti-virus engine to scan a message.
        /// </summary>
        public TimeSpan AntiVirusScanningTimeout
        {
            get { return this._AntiVirusScanningTimeout; }
            set { this._AntiVirusScanningTimeout = value; }
        }

		private TimeSpan _AntiVirusUpdateTimeout;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds for an anti-virus engine to update.
        /// </summary>
        public TimeSpan AntiVirusUpdateTimeout
        {
            get { return this._AntiVirusUpdateTimeout; }
            set { this._AntiVirusUpdateTimeout = value; }
        }

		private TimeSpan _AntiVirusUpdateLoopSleep;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds for the anti-virus update from update point loop to pause for.
        /// </summary>
        public TimeSpan AntiVirusUpdateLoopSleep
        {
            get { return this._AntiVirusUpdateLoopSleep; }
            set { this._AntiVirusUpdateLoopSleep = value; }
        }

		private int _AntiVirusUpdateRetryCount;
        /// <summary>
        /// Gets or sets the number of times the anti-virus update from update points should retry before trying a remote update.
        /// </summary>
        public int AntiVirusUpdateRetryCount
        {
            get { return this._AntiVirusUpdateRetryCount; }
            set { this._AntiVirusUpdateRetryCount = value; }
        }

		private string _BitDefenderLicense;
        /// <summary>
        /// Gets or sets the full-path name to the BitDefender license file
        /// </summary>
        public string BitDefenderLicense
        {
            get { return this._BitDefenderLicense; }
            set { this._BitDefenderLicense = value; }
        }

		private TimeSpan _AntiVirusUpdateInitSleep;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds for the anti-virus update from update points initialization loop the pause for.
        /// </summary>
        public TimeSpan AntiVirusUpdateInitSleep
        {
            get { return this._AntiVirusUpdateInitSleep; }
            set { this._AntiVirusUpdateInitSleep = value; }
        }

		/// <summary>
		/// Defaults to false when the setting is absent, so BitDefender runs in process unless the
		/// file turns this on.
		/// </summary>
		private bool _BitDefenderOutOfProcess = false;
        /// <summary>
        /// Indicates that BitDefender should run out of process.
        /// </summary>
        public bool BitDefenderOutOfProcess
        {
            get { return this._BitDefenderOutOfProcess; }
            set { this._BitDefenderOutOfProcess = value; }
        }

		/// <summary>
		/// Any value other than "XML" turns XML formatting off, including null when the setting is
		/// missing.
		/// </summary>
		private string _EngineRequestFormatting;
        /// <summary>
        /// The formatting to be used for the Engine requests;  If set to anything but 'XML', it will not use XML.
        /// </summary>
        public string EngineRequestFormatting
        {
            get { return this._EngineRequestFormatting; }
            set { this._EngineRequestFormatting = value; }
        }

		/// <summary>
		/// The order of the entries is significant, because engines run in list order. The
		/// collection can be null, so callers should check it before iterating.
		/// </summary>
		private StringCollection _EngineMailFromProcessOrder;
        /// <summary>
        /// The engine types and order they should be processed, when an engine has completed the Stage.MailFrom.
        /// </summary>
        public StringCollection EngineMailFromProcessOrder
        {
            get { return this._EngineMailFromProcessOrder; }
            set { this._EngineMailFromProcessOrder = value; }
        }

		private StringCollection _EngineRcptToProcessOrder;
        /// <summary>
        /// The engine types and order they should be processed, when an engine has completed the Stage.RcptTO.
        /// </summary>
        public StringCollection EngineRcptToProcessOrder
        {
            get { return this._EngineRcptToProcessOrder; }
            set { this._EngineRcptToProcessOrder = value; }
        }

		private StringCollection _EnginePostCatProcessOrder;
        /// <summary>
        /// The engine types and order they should be processed, when an engine has completed the Stage.PostCat.
        /// </summary>
        public StringCollection EnginePostCatProcessOrder
        {
            get { return this._EnginePostCatProcessOrder; }
            set { this._EnginePostCatProcessOrder = value; }
        }

		private StringCollection _EngineAntiVirusProcessOrder;
        /// <summary>
        /// The anti-virus engine types and order they should be processed, when an engine has completed the Stage.Data.
        /// </summary>
        public StringCollection EngineAntiVirusProcessOrder
        {
            get { return this._EngineAntiVirusProcessOrder; }
            set { this._EngineAntiVirusProcessOrder = value; }
        }

		private TimeSpan _MXRecordLookupTimeout;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds to pause mx record lookups
        /// </summary>
        public TimeSpan MXRecordLookupTimeout
        {
            get { return this._MXRecordLookupTimeout; }
            set { this._MXRecordLookupTimeout = value; }
        }

		private TimeSpan _SmtpCalloutTimeout;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds to wait for the smtp host to respond at each step in the conversation.
        /// </summary>
        public TimeSpan SmtpCalloutTimeout
        {
            get { return this._SmtpCalloutTimeout; }
            set { this._SmtpCalloutTimeout = value; }
        }

		private int _MaxEventEntries;
        /// <summary>
        /// Gets or sets the maximum number of event entries to return for a device.
        /// </summary>
        public int MaxEventEntries
        {
            get { return this._MaxEventEntries; }
            set { this._MaxEventEntries = value; }
        }

		private int _MaxHistoryEntries;
        /// <summary>
        /// Gets or sets the maximum number of history entries to return for a delivery entry.
        /// </summary>
        public int MaxHistoryEntries
        {
            get { return this._MaxHistoryEntries; }
            set { this._MaxHistoryEntries = value; }
        }

		private TimeSpan _MailBackupProcessorThreadPause;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds to pause the processor thread when there are no backups to retry-deliver.
        /// </summary>
        public TimeSpan MailBackupProcessorThreadPause
        {
            get { return this._MailBackupProcessorThreadPause; }
            set { this._MailBackupProcessorThreadPause = value; }
        }

		private TimeSpan _MailBackupRetryInterval;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds to wait before retry-delivering a mail backup.
        /// </summary>
        public TimeSpan MailBackupRetryInterval
        {
            get { return this._MailBackupRetryInterval; }
            set { this._MailBackupRetryInterval = value; }
        }

		/// <summary>
		/// Zero means retries are unlimited, so the backup is retried until delivery succeeds.
		/// </summary>
		private int _MailBackupMaxRetryCount;
        /// <summary>
        /// Gets or sets the maximum number of times a backup should be retried-delivered.  Zero means no limit.
        /// </summary>
        public int MailBackupMaxRetryCount
        {
            get { return this._MailBackupMaxRetryCount; }
            set { this._MailBackupMaxRetryCount = value; }
        }

		private TimeSpan _MailBackupCleanupThreadPause;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds to pause the cleanup thread.  This should be in quite a selection.
        /// </summary>
        public TimeSpan MailBackupCleanupThreadPause
        {
            get { return this._MailBackupCleanupThreadPause; }
            set { this._MailBackupCleanupThreadPause = value; }
        }

		private TimeSpan _MonitoringFoldersMaintenanceInterval;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds to wait between file monitoring folder maintenance (checking for new or deleted files)
        /// </summary>
        public TimeSpan MonitoringFoldersMaintenanceInterval
        {
            get { return this._MonitoringFoldersMaintenanceInterval; }
            set { this._MonitoringFoldersMaintenanceInterval = value; }
        }

		private TimeSpan _QuaranntineReportsMonitorThreadPause;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds before checking for new quarantine reports for users.
        /// </summary>
        public TimeSpan QuaranntineReportsMonitorThreadPause
        {
            get { return this._QuaranntineReportsMonitorThreadPause; }
            set { this._QuaranntineReportsMonitorThreadPause = value; }
        }

		private TimeSpan _ReportingMaintenanceInterval;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds to wait before performing processor reporting maintenance (deleting old data).
        /// </summary>
        public TimeSpan ReportingMaintenanceInterval
        {
            get { return this._ReportingMaintenanceInterval; }
            set { this._ReportingMaintenanceInterval = value; }
        }

		/// <summary>
		/// The number of days of reporting data to keep. Zero or a negative value is not
		/// range-checked here.
		/// </summary>
		private int _ReportingKeepDataDays;
        /// <summary>
        /// Gets or sets the number of days to keep reporting data for.
        /// </summary>
        public int ReportingKeepDataDays
        {
            get { return this._ReportingKeepDataDays; }
            set { this._ReportingKeepDataDays = value; }
        }

		private TimeSpan _ReportingJobPauseInterval;
        /// <summary>
        /// Gets or sets the amount of time in milliseconds to pause between reporting jobs.
        /// </summary>
        public TimeSpan ReportingJobPauseInterval
        {
            get { return this._ReportingJobPauseInterval; }
            set { this._ReportingJobPauseInterval = value; }
        }

		/// <summary>
		/// Only the host name, without the domain. Comparing it with a fully qualified name will
		/// not match.
		/// </summary>
		private string _LocalComputerName;
        /// <summary>
        /// Gets or sets the name of the local computer.  This excludes the domain name.
        /// </summary>
        public string LocalComputerName
        {
            get { return this._LocalComputerName; }
            set { this._LocalComputerName = value; }
        }

		private string _CRLogName;
        /// <summary>
        /// Gets or sets the name of the C/R log
        /// </summary>
        public string CRLogName
        {
            get { return this._CRLogName; }
            set { this._CRLogName = value; }
        }

		private string _CRLogFilename;
        /// <summary>
        /// Gets or sets the name of the C/R log file
        /// </summary>
        public string CRLogFilename
        {
            get { return this._CRLogFilename; }
            set { this._CRLogFilename = value; }
        }

		private string _CRLogMaxSize;
        /// <summary>
        /// Gets or sets the maximum size of the C/R log file
        /// </summary>
        public string CRLogMaxSize
        {
            get { return this._CRLogMaxSize; }
            set { this._CRLogMaxSize = value; }
        }

		private string _WebManagerLogName;
        /// <summary>
        /// Gets or sets the name of the Web Manager log
        /// </summary>
        public string WebManagerLogName
        {
            get { return this._WebManagerLogName; }
            set { this._WebManagerLogName = value; }
        }

		private string _WebManagerLogFilename;
        /// <summary>
        /// Gets or sets the name of the Web Manager log file
        /// </summary>
        public string WebManagerLogFilename
        {
            get { return this._WebManagerLogFilename; }
            set { this._WebManagerLogFilename = value; }
        }

		private string _WebManagerLogMaxSize;
        /// <summary>
        /// Gets or sets the maximum size of the Web Manager log file
        /// </summary>
        public string WebManagerLogMaxSize
        {
            get { return this._WebManagerLogMaxSize; }
            set { this._WebManagerLogMaxSize = value; }
        }

		private TimeSpan _SinkSmtpHandlerStartTimeout;
        /// <summary>
        /// Gets or sets the number of milliseconds the SMTP service should wait for the notification to start the SMTP handler - in case it doesn't get
        /// started properly.
        /// </summary>
        public TimeSpan SinkSmtpHandlerStartTimeout
        {
            get { return this._SinkSmtpHandlerStartTimeout; }
            set { this._SinkSmtpHandlerStartTimeout = value; }
        }

		private bool _BitDefenderUpdateDebug;
        /// <summary>
        /// Gets or sets whether to BitDefender update process in debug mode.
        /// </summary>
        public bool BitDefenderUpdateDebug
        {
            get { return this._BitDefenderUpdateDebug; }
            set { this._BitDefenderUpdateDebug = value; }
        }

		private bool _KAVUpdaterOutOfProcess;
        /// <summary>
        /// Indicates that KAV's updater should run out-of-process.
        /// </summary>
        public bool KAVUpdaterOutOfProcess
        {
            get { return this._KAVUpdaterOutOfProcess; }
            set { this._KAVUpdaterOutOfProcess = value; }
        }

		private bool _KAVOutOfProcess;
        /// <summary>
        /// Indicates that KAV should run out of process.
        /// </summary>
        public bool KAVOutOfProcess
        {
            get { return this._KAVOutOfProcess; }
            set { this._KAVOutOfProcess = value; }
        }

		private TimeSpan _GreylistMaintenanceThreadPause;
        /// <summary>
        /// Gets or sets the amount of time to pause the greylist maintenance method.
        /// </summary>
        public TimeSpan GreylistMaintenanceThreadPause
        {
            get { return this._GreylistMaintenanceThreadPause; }
            set { this._GreylistMaintenanceThreadPause = value; }
        }

		private string _SinkLogFormat;
        /// <summary>
        /// Gets or sets the format for the sink log.
        /// </summary>
        public string SinkLogFormat
        {
            get { return this._SinkLogFormat; }
            set { this._SinkLogFormat = value; }
        }

		private string _CRLogFormat;
        /// <summary>
        /// Gets or sets the format for the sink CR log.
        /// </summary>
        public string CRLogFormat
        {
            get { return this._CRLogFormat; }
            set { this._CRLogFormat = value; }
        }

		private string _WebManagerLogFormat;
        /// <summary>
        /// Gets or sets the format for the sink Web Manager log.
        /// </summary>
        public string WebManagerLogFormat
        {
            get { return this._WebManagerLogFormat; }
            set { this._WebManagerLogFormat = value; }
        }

		private string _AdministrationLogFormat;
        /// <summary>
        /// Gets or sets the format for the administration log.
        /// </summary>
        public string AdministrationLogFormat
        {
            get { return this._AdministrationLogFormat; }
            set { this._AdministrationLogFormat = value; }
        }

		private bool _UseNetSecurity = false;
        /// <summary>
        /// Gets or sets whether to use .NET security to load assemblies.
        /// </summary>
        public bool UseNetSecurity
        {
            get { return this._UseNetSecurity; }
            set { this._UseNetSecurity = value; }
        }

		private string _UpdateProxyUrl;
        /// <summary>
        /// The URL of the update proxy
        /// </summary>
        public string UpdateProxyUrl
        {
            get { return this._UpdateProxyUrl; }
            set { this._UpdateProxyUrl = value; }
        }

		private string _UpdateProxyUser;
        /// <summary>
        /// The username for the update proxy
        /// </summary>
        public string UpdateProxyUser
        {
            get { return this._UpdateProxyUser; }
            set { this._UpdateProxyUser = value; }
        }

		/// <summary>
		/// Stored in plain text, as it appears in the configuration file.
		/// </summary>
		private string _UpdateProxyPassword;
        /// <summary>
        /// The password for the proxy
        /// </summary>
        public string UpdateProxyPassword
        {
            get { return this._UpdateProxyPassword; }
            set { this._UpdateProxyPassword = value; }
        }

		/// <summary>
		/// Held as a string and not the logging enum. A value that does not match a level name is
		/// not rejected here; it only fails wherever it is parsed.
		/// </summary>
		private string _SinkLogLevel = "Debug";
        /// <summary>
        /// Normally QuariTo.LogItLevel.Debug, but here we retrieve it as a string to avoid cross-Logging Assembly type exceptions.
        /// </summary>
        public string SinkLogLevel
        {
            get { return this._SinkLogLevel; }
            set { this._SinkLogLevel = value; }
        }

		private string _CRLogLevel = "Debug";
        /// <summary>
        /// Normally QuariTo.LogItLevel.Debug, but here we retrieve it as a string to avoid cross-Logging Assembly type exceptions.
        /// </summary>
        public string CRLogLevel
        {
            get { return this._CRLogLevel; }
            set { this._CRLogLevel = value; }
        }

		private string _WebManagerLogLevel = "Debug";
        /// <summary>
        /// Normally QuariTo.LogItLevel.Debug, but here we retrieve it as a string to avoid cross-Logging Assembly type exceptions.
        /// </summary>
        public string WebManagerLogLevel
        {
            get { return this._WebManagerLogLevel; }
            set { this._WebManagerLogLevel = value; }
        }

		private string _AdministrationLogLevel = "Debug";
        /// <summary>
        /// Normally QuariTo.LogItLevel.Debug, but here we retrieve it as a string to avoid cross-Logging Assembly type exceptions.
        /// </summary>
        public string AdministrationLogLevel
        {
            get { return this._AdministrationLogLevel; }
            set { this._AdministrationLogLevel = value; }
        }

		/// <summary>
		/// Ten seconds. This timeout is set even when loading fails, unlike the other lookup
		/// timeouts, which default to zero.
		/// </summary>
		private TimeSpan _DNSWLLookupTimeout = new TimeSpan(0, 0, 10);
        /// <summary>
        /// Gets or sets the timeout value for doing HELO resolution of Whitelist Requests ('Stage.HeloWhitelistLookupPending' Status)
        /// </summary>
        public TimeSpan DNSWLLookupTimeout
        {
            get { return this._DNSWLLookupTimeout; }
            set { this._DNSWLLookupTimeout = value; }
        }

		/// <summary>
		/// TimeSpan.MaxValue means no practical limit. Code that adds this value to a DateTime, or
		/// converts it to milliseconds as an int, will overflow.
		/// </summary>
		private TimeSpan _WordPhraseSearchTimeout = TimeSpan.MaxValue;
        /// <summary>
        /// Gets or sets the default timeout for a word phrase search if the search string reaches its maximum possible time.
        /// </summary>
        public TimeSpan WordPhraseSearchTimeout
        {
            get { return this._WordPhraseSearchTimeout; }
            set { this._WordPhraseSearchTimeout = value; }
        }

		private bool _SendBccFromPostmaster = false;
        /// <summary>
        /// AlbeNix will automatically BCC (blind copy) each message from postmaster@[domain].
        /// </summary>
        public bool SendBccFromPostmaster
        {
            get { return this._SendBccFromPostmaster; }
            set { this._SendBccFromPostmaster = value; }
        }

		private bool _SinkAsyncCompletion = false;
        /// <summary>
        /// Indicates whether SMTP message file processing should be performed in a thread-per-connection or an OutOfProcessFileQueueProcessor.
        /// </summary>
        public bool SinkAsyncCompletion
        {
            get { return this._SinkAsyncCompletion; }
            set { this._SinkAsyncCompletion = value; }
        }

		/// <summary>
		/// Held as text, so it has to match a thread priority name exactly when it is parsed. An
		/// unknown name is not rejected here.
		/// </summary>
		private string _KAVUpdaterPriority = "BelowNormal";
        /// <summary>
        /// Gets or sets the default kav updater thread priority.
        /// </summary>
        public string KAVUpdaterPriority
        {
            get { return this._KAVUpdaterPriority; }
            set { this._KAVUpdaterPriority = value; }
        }

		/// <summary>
		/// SinkUseTcp, SinkUseIpc and SinkUseStream are independent flags, and nothing here stops
		/// more than one of them from being true. Whatever reads them decides which one takes
		/// precedence.
		/// </summary>
		private bool _sinkUseIpc = false;
        /// <summary>
        /// Indicates that the Sink service is to use Ipc to communicate to the local processor - e.g. quicker for Consumer Edition.
        /// </summary>
        public bool SinkUseIpc
        {
            get { return this._sinkUseIpc; }
            set { this._sinkUseIpc = value; }
        }

		/// <summary>
		/// Used only as the default when the file has no value. SinkTcpPort has no initializer and
		/// is 0 unless it is configured.
		/// </summary>
		private int _sinkIpcPort = 8017;
        /// <summary>
        /// Gets or sets the port number for the IPC communications to the local processor - e.g. for Consumer Edition.
        /// </summary>
        public int SinkIpcPort
        {
            get { return this._sinkIpcPort; }
            set { this._sinkIpcPort = value; }
        }

		private bool _sinkUseStream = false;
        /// <summary>
        /// Indicates that the Sink service is to use typed streams to communicate to the local processor - e.g. even quicker for Consumer Edition.
        /// </summary>
        public bool SinkUseStream
        {
            get { return this._sinkUseStream; }
            set { this._sinkUseStream = value; }
        }

		private bool _reportingDebugMaintenance;
        /// <summary>
        /// Set to true to display debug logging for the reporting maintenance background thread.
        /// </summary>
        public bool ReportingDebugMaintenance
        {
            get { return this._reportingDebugMaintenance; }
            set { this._reportingDebugMaintenance = value; }
        }

		private bool _KAVUpdaterDebug;
        /// <summary>
        /// Set to true for KAV updater debug
        /// </summary>
        public bool KAVUpdaterDebug
        {
            get { return this._KAVUpdaterDebug; }
            set { this._KAVUpdaterDebug = value; }
        }

		private bool _KAVEngineDebug;
        /// <summary>
        /// Set to true for KAV engine debug
        /// </summary>
        public bool KAVEngineDebug
        {
            get { return this._KAVEngineDebug; }
            set { this._KAVEngineDebug = value; }
        }
	}
}
