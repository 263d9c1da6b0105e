namespace QuariTo.AlbeNix.Archiver
{
	using System;
	using System.Xml;

	using global::AlbeNix.Archiver.Alert;

	using QuariTo.AlbeNix.Archiver.XML;

	/// <summary>
	/// Result of the anti-virus scanning process.
	/// </summary>
	public enum AntiVirusScanResult
	{
		/// <summary>
		/// Values are powers of two and serialize as their decimal text, so a stored "4" reads back
		/// as VirusFound; changing a number breaks stored XML.
		/// </summary>
		[System.Xml.Serialization.XmlEnum("1")]
		Success = 1,
		[System.Xml.Serialization.XmlEnum("2")]
		Disinfected = 2,
		[System.Xml.Serialization.XmlEnum("4")]
		VirusFound = 4,
		[System.Xml.Serialization.XmlEnum("8")]
		SuspiciousVirus = 8,
		[System.Xml.Serialization.XmlEnum("16")]
		PaswordProtected = 16,
		[System.Xml.Serialization.XmlEnum("32")]
		Moved = 32,
		[System.Xml.Serialization.XmlEnum("64")]
		Deleted = 64,
		[System.Xml.Serialization.XmlEnum("128")]
		Skipped = 128,
		[System.Xml.Serialization.XmlEnum("256")]
		Error = 256,
		[System.Xml.Serialization.XmlEnum("512")]
		Timeout = 512,
		[System.Xml.Serialization.XmlEnum("1024")]
		Unknown = 1024,
		NO_VIRUS = Success, FIXED = Disinfected, VIRUS_FOUND = VirusFound, SUSPICIOUS = SuspiciousVirus, PASSWORD_PROTECTED = PaswordProtected, MOVED_TO_QUARANTINE = Moved, DELETED = Deleted, IGNORED = Skipped, ERROR = Error, TIMEOUT = Timeout,
	}

	/// <summary>
	/// Interface definition for virus scanners.
	/// </summary>
	public interface IAntiVirusScanner : IComponent, IThreader
	{
		/// <summary>
		/// Add virus scanner notifications
		/// </summary>
		AntiVirusScanResult AVCustomScan(AntiVirusScanResult retVal,AntiVirusData avDataObj, string filePath, string originalPath, bool isPermanent);
		/// <summary>
		/// Scans the data.
		/// </summary>
		/// <param name="xmlData">Data to scan.</param>
		AntiVirusScanResult Scan(ref System.Xml.XmlDocument xmlData, bool isPermanent);
		/// <summary>Gets license expiry date</summary>
		DateTime LicenseExpires {get;}
		/// <summary>Gets value indicating whether license is valid</summary>
		bool AntiVirusLicenseIsValid {get;}
		/// <summary>Gets value indicating whether license expired</summary>
		bool LicenseExpired {get;}
		/// <summary>
		/// A separate member from LicenseExpires, so implementations must keep the two consistent.
		/// </summary>
		DateTime LicenseExpiryDate
		{get;}

		/// <summary>
		/// Get's the last time db was updated
		/// </summary>
		DateTime AVLastUpdated {get;}

		/// <summary>
		/// Update DAT file now
		/// </summary>
		bool UpdateNow();
			
		/// <summary>
		/// Sets or gets antivirus scanning enability.
		/// </summary>
		bool Enabled {get;set;}
		/// <summary>
		/// Gets the virus scanner status.
		/// </summary>
		bool ScannerOK {get;}
		/// <summary>
		/// Let's us know if the apvirus scanners are updating
		/// </summary>
		bool IsUpdating{get;}
		/// <summary>
		/// Let's us know if the apvirus scanners are installing
		/// </summary>
		bool IsInstalling{get;}
		/// <summary>
		/// Get's virus scanner's unique id.  Normally only used to compare two antivirus scanners to see if they're equal.
		/// </summary>
		string UniqueID{get;}

		/// <summary>
		/// Returns false when no settings are available, and the out value is then not to be relied
		/// on.
		/// </summary>
		bool GetAVSmtpNotificationSettings(out MailAlertSettings mallert);

        void SetAVSmtpNotificationSettings(MailAlertSettings value);

		/// <summary>
        /// Gets FilesStatistics object
		/// </summary>
		FilesStatistics FilesStatisticsInfo { get; set;}
		/// <summary>
		/// Scanners inherit both IComponent loading and IThreader start, pause and stop control.
		/// </summary>
		void StopPerformanceCounters();

		/// <summary>
		/// Stop this antivirus scanner - if it is running.
		/// </summary>
		void StopIfNeeded();
		/// <summary>
		/// Restart this antivirus scanner - if it was running.
		/// </summary>
		void RestartIfNeeded();

	}
}
