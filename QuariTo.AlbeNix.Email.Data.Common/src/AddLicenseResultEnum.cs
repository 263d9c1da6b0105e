namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains codes that describe the results of a call to the IDataManager2.AddNewLicense()
  /// method.
  /// </summary>
  public enum AddLicenseResultEnum
  {
    /// <summary>
    /// Done.
    /// </summary>
    Success = 0,
    /// <summary>
    /// The license serial number is not in a valid format.
    /// </summary>
    ErrorInvalidSerialNumber = 1,
    /// <summary>
    /// The license file provided is invalid for this AlbeNix installation.
    /// </summary>
    ErrorInvalidApplicationCode = 2,
    /// <summary>
    /// The license type given was invalid.
    /// </summary>
    ErrorInvalidLicenseType = 3,
    /// <summary>
    /// The license provided has expired.
    /// </summary>
    ErrorLicenseExpired = 4,
		// Names the callers use for the members above.
		Ok = Success, Invalid = ErrorInvalidSerialNumber, InvalidSerialNumber = ErrorInvalidSerialNumber,
		IncorrectApplication = ErrorInvalidApplicationCode, MismatchEngine = ErrorInvalidApplicationCode,
		Expired = ErrorLicenseExpired, SerialNumberExpired = ErrorLicenseExpired,
  }
}
