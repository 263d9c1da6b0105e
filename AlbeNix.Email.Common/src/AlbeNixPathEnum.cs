namespace QuariTo.AlbeNix.Email.Common {
	/// <summary>
	/// An enumeration of the different types of paths that are possible in AlbeNix.
	/// </summary>
	public enum AlbeNixPathEnum : int
	{
		/// <summary>
        /// The installation path of AlbeNix
		/// </summary>
		InstallationPath = 0,
		/// <summary>
        /// The path where the log files are stored for AlbeNix
		/// </summary>
		LogPath = 1,
		/// <summary>
		/// The path used to store temporary files.
		/// </summary>
		TempPath = 2,
		/// <summary>
		/// Not yet used
		/// </summary>
		DataPath = 3,
		/// <summary>
        /// The path where the processor executable is located
		/// </summary>
		ProcessorPath = 4,
        /// <summary>
        /// The path where the Update Component executable and configuration files are located
        /// </summary>
		UpdateComponentPath = 5,
		/// <summary>
		/// The path where the challenge response dll is stored
		/// </summary>
		ChallengeResponsePath = 6,
		/// <summary>
		/// The path where the web manager executables and assemblies are located
		/// </summary>
		WebManagerPath = 7,
		/// <summary>
        /// As true antivirus components are installed and run out of process, this setting is no longer in use.
		/// </summary>
		AntiVirusPath = 8,
		/// <summary>
		/// The path where the Kaskersky components are located
		/// </summary>
		KasperskyPath = 9,
		/// <summary>
		/// The path where the Kaskersky data files are stored
		/// </summary>
		KasperskyDataPath = 10,
		/// <summary>
		/// The path where the BitDefender components are located
		/// </summary>
		BitDefenderPath = 11,
		/// <summary>
		/// The path where BitDefender data is stored
		/// </summary>
		BitDefenderDataPath = 12,
		/// <summary>
		/// The path where the BitDefender updates are extracted to for installation
		/// </summary>
		BitDefenderUpdatePath = 13,
		/// <summary>
		/// The path where the BitDefender updates are updated from for remote update points
		/// </summary>
		BitDefenderRemoteUpdatePath = 14,
		/// <summary>
		/// The path where the AntiSpam components are located
		/// </summary>
		AntiSpamComponentPath = 15,
		/// <summary>
        /// Nowhere is this path used, but it is set to the "AlbeNix EE\Tools" folder.
		/// </summary>
		ToolsPath = 16,
		/// <summary>
        /// This path is where the SMTP Sink will place temporary "e-mail" files that it receives - it
        /// is the path that the processor notices the file in and picks it up.
		/// </summary>
		PickupPath = 17,
		/// <summary>
		/// The path where reports are stored - such as quarantine reports, virus alerts, and notifications
		/// </summary>
		ReportPath = 18,
		/// <summary>
        /// The path where the SQL scripts to create a new management database reside
		/// </summary>
		SqlScriptPath = 19,
		/// <summary>
        /// This path is where all the temporary mail files are placed for the Mail Backup "Retention Database"
		/// </summary>
		MailBackupPendingPath = 20,
		/// <summary>
		/// The path where the XSLT Stylesheets are located.  Normally within the installation path sub-folder "Common\Xslt".
		/// </summary>
		XsltPath = 21,
		/// <summary>
		/// For the SMTP Sink, this path is set to [AlbeNixDataPath]\Pending - the location where the mail
		/// is moved to while it is being processed.
		/// </summary>
		PickupPendingPath = 22,
		/// <summary>
		/// For the Stand-Alone SMTP Sink, this path is set to [AlbeNixDataPath]\Pending - the location where the mail
		/// is moved to while it is being processed.
		/// </summary>
		SisaPendingPath = 23,
		/// <summary>
		/// The help path - where help is located.  This is normally a sub-folder of the installation path.
		/// </summary>
		HelpPath = 24,
		/// <summary>
		/// In Consumer Edition, this path is set to the temp path.  Eventually it will be used for email queues.
		/// </summary>
		QueuePath = 25,
		/// <summary>
		/// The audit log path is set to the temporary path of the AlbeNix data path in program data.
		/// </summary>
		AuditLogPath = 26,
		// Names the callers use for the paths above.
		Installation = InstallationPath, InstallationRoot = InstallationPath, InstallationBaseDirectory = InstallationPath, Root = InstallationPath,
		Bin = InstallationPath, BinaryFolder = InstallationPath, ProductExecutables = InstallationPath, EmailProgramPath = InstallationPath,
		Program = InstallationPath, Symbol = InstallationPath, PrintingTemplates = InstallationPath,
		Log = LogPath, Logs = LogPath, ProductEventLogs = LogPath, LocalData = LogPath,
		Temp = TempPath, TempRoot = TempPath, Temporary = TempPath, TempDirectory = TempPath, ServiceTempDir = TempPath,
		ExtractedAttachments = TempPath, AlbeNix = TempPath, UserRoot = TempPath,
		Data = DataPath, DataFolder = DataPath, Config = DataPath, ProgramData = DataPath, ProgramDataSub = DataPath, ProgramDataSub3 = DataPath,
		Data_KAV = KasperskyDataPath, Signatures = KasperskyPath,
		Components = AntiSpamComponentPath, AntiSpamCharacteristics = AntiSpamComponentPath, Match = AntiSpamComponentPath, InstalledComponents = AntiSpamComponentPath,
		Xsl = XsltPath, XSLTDir = XsltPath, Xslt = XsltPath, Replacement = XsltPath, Emails = XsltPath,
		Setup = SqlScriptPath, Scripts = SqlScriptPath, DATABASE = SqlScriptPath,
		AdminHelp = HelpPath, Help = HelpPath, EmailReportsPath = ReportPath,
		MailGatewayPickupPath = PickupPath, ConfigArchivePickup = PickupPath, GetInboundMessagePath = PickupPath, Incoming = PickupPath,
		Spool = PickupPath, SMTPTransportSpoolOutgoing = PickupPath, Mailbox = PickupPath, TrafficDirectory = PickupPath,
		SnagProcessingPath = PickupPath, ExpansionOut = PickupPath,
		ProcessingSinkPending = PickupPendingPath, Sisa = SisaPendingPath,
		ExchangeBackup = MailBackupPendingPath, DataStore_MailBackup = MailBackupPendingPath,
	}
}
