namespace QuariTo.Licenses
{
	/// <summary>
	/// This enumeration helps us identities the Licensing notifications in our notification tables in DB
	/// </summary>
	public enum LicenseNotificationEnum
	{ 
		/// <summary>
		/// Values are ordinal codes rather than flags, so they must not be renumbered.
		/// </summary>
		ExpiresIn7Days = 0,
		ExpiresTomorrow = 1,
		Expired = 2, 
		InsufficientUsers = 3,
		NoValidLicense = 4,
		ArchiversRunningSameSerial = 5,
		AgentsRunningSameSerial = 6,
		NoProductionArchiverFound = 7,
	}
}
