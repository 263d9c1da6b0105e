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
		// Names the callers use for the members above.
		CLEAN = Clean, Encrypted = PasswordProtected, HEURISTIC = Suspicious, MalwareFound = Infected,
		PASSWORD_PROTECTED = PasswordProtected, SCANTIMEOUT = ErrorTimeout, Timeout = ErrorTimeout, UNKNOWN = ErrorUnknown,
		VIRUS_REMOVED = Cleaned, VIRUS_REMOVE_FAILED = Infected, ERROR = ErrorUnknown, Error = ErrorUnknown,
		UnhandledException = ErrorUnknown, Disabled = ErrorInstanceDisabled, Expired = ErrorNoValidInstanceLicense,
		NoLicense = ErrorNoValidInstanceLicense,
		// The scanners combine it with the reason (ScanError | Disabled): the bits the 96-99 errors share.
		ScanError = ErrorInstanceDisabled,
  }
}
