namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains all anti-virus scan result codes.
  /// </summary>
  public enum AntiVirusScanResultEnum
  {
    /// <summary>
    /// The scan was successful and no virus was detected.
    /// </summary>
    Clean = 0,

    /// <summary>
    /// The file is infected with a virus.
    /// </summary>
    Infected = 1,

    /// <summary>
    /// The file is suspicious of being a virus.
    /// </summary>
    Suspicious = 2,

    /// <summary>
    /// The file is password protected.
    /// </summary>
    PasswordProtected = 3,

    /// <summary>
    /// A problem occurred while scanning the file, and the scan was stopped because the option
    /// stop on problem was chosen.
    /// </summary>
    Skipped = 5,

    /// <summary>
    /// The file was infected but has been successfully cleaned.
    /// </summary>
    Cleaned = 6,

    /// <summary>
    /// The scan timed out and returned before the AV engine could determine the result.
    /// </summary>
    ErrorTimeout = 90,

    /// <summary>
    /// The AV scanning engine has returned an unsupported scan status.
    /// </summary>
    ErrorUnsupportedScanStatus = 91,

    /// <summary>
    /// Scan attempted but the specified anti-virus engine is not running.
    /// </summary>
    ErrorEngineNotStarted = 95,

    /// <summary>
    /// Scan invalid because the factory instance this anti-virus service belongs to is disabled in the license.
    /// </summary>
    ErrorInstanceDisabled = 96,

    /// <summary>
    /// Scan invalid because the factory instance has not a valid license to use anti-virus engines.
    /// </summary>
    ErrorNoValidInstanceLicense = 97,

    /// <summary>
    /// Scan invalid because the anti-virus engine has not a valid license.
    /// </summary>
    ErrorNoValidEngineLicense = 98,

    /// <summary>
    /// Other undefined result status.
    /// </summary>
    ErrorUnknown = 99,
		// Names the callers use that the members above lack.
		CLEAN = Clean, Disabled = 1000, ERROR = 1001, Encrypted = PasswordProtected, Error = ERROR, Expired = 1003,
		HEURISTIC = Suspicious, MalwareFound = Infected, NoLicense = 1006, PASSWORD_PROTECTED = PasswordProtected,
		SCANTIMEOUT = ErrorTimeout, ScanError = 1008, Timeout = ErrorTimeout, UNKNOWN = ErrorUnknown, UnhandledException = 1011,
		VIRUS_REMOVED = Cleaned, VIRUS_REMOVE_FAILED = Infected,
  }
}
