namespace QuariTo.AlbeNix.Email.Common {
	/// <summary>
	/// An enumeration that represents each of the components in AlbeNix.
	/// </summary>
	public enum AlbeNixComponentEnum : int
	{
        /// <summary>
        /// The Processor Process - which is one or more processes that actually 
        /// process email and return the appropriate values to the SMTP Sink.
        /// </summary>
		Processor = 1,
		/// <summary>
		/// The Data Manager - which performs the updates of database-level data and other date - such as
		/// DNS lookups, SURBL, Bayesian Rules, and new PP5 engines.
		/// </summary>
		Updater = 2,
		/// <summary>
		/// Mail Backup - a component enabling secure message retrieval/release without any user authentication.
		/// </summary>
		MailBackup = 3,
		/// <summary>
		/// The Stand Alone Sink - which perform similar function to the SMTP Sink - but isn't as 
		/// integrated into the MailServer security subsystem.
		/// </summary>
		Sisa = 4,
        /// <summary>
        /// The Challenge/Response Manager - which handles and registers all challenge requests and respnoses to e-mail.
        /// </summary>
		ChallengeResponse = 5,
		/// <summary>
		/// Web Manager is the component that provides all of the management functions to the AlbeNix Management
		/// Web site.
		/// </summary>
		WebManager = 6,
		/// <summary>
		/// Kaskersky is the name of the AntiVirus engine.
		/// </summary>
		Kaskersky = 7,
		/// <summary>
		/// BitDefender is the name of the AntiVirus engine.
		/// </summary>
		BitDefender = 8,
		/// <summary>
		/// The Reporting Manager component which handles all reporting queries.
		/// </summary>
		Reporting = 9,
		// Names the callers use for the members above.
		BDMRemote = BitDefender, PolicyFlowManager = BitDefender, ConfigBuilder = ChallengeResponse, Journaling = ChallengeResponse,
		KAV_MCaffeeLinux = Kaskersky, Cyren = Kaskersky, Kaspersky = Kaskersky, MailProcessor = Processor, Proxy = Processor,
		SISA_SpamAssasin = Sisa, SISA = Sisa, SMUpdate = Updater, Webmanager = WebManager, AlbeNixMailBackup = MailBackup, SoftUpdate = Updater, BitDefenderAntivirusScanner = BitDefender,
		KasperskyAntivirusScanner3 = Kaskersky,
		// Parts that have no member above; each has its own "<Name>Installed" flag.
		Admin = 10, AlbeNix = 11, AlbeNixSent = 12, AntiSpam = 13, AntiVirus = 14, Archiver = 15, Connector = 16, Cranium = 17,
		Engine = 18, Exchange2007Agent = 19, PPEDirAuth = 20, SystemEvents = 21,
	}
}
