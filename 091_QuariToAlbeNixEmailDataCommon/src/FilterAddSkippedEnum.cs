namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Result of adding an entry to a filter; any value other than Added means the entry was
    /// skipped, and the value says why.
    /// </summary>
    public enum FilterAddSkippedEnum
    {
        Added = 0,

        ExistsInFilter = 1,

        ExistsInWhiteList = 2,

        ExistsInWhiteListExclude = 3,

        IsLicensed = 4,

        IsInternal = 5,

        RecordNotFound = 6,
		// Names the callers use that the members above lack.
		AddedPreviously = 1000, AddressFoundInWhitelist = 1001, AddressFoundInWhitelistExcludeList = 1002,
		AlreadyExists = 1003, Excluded = 1004, Exists = 1005, ExistsInWhitelistExclude = ExistsInWhiteListExclude,
		ExistsInWhitelistExcludes = 1006, Failed = 1007, Internal = 1008, InternalAddress = 1009,
		InternalIpAddress = 1010, IpAddressInternal = 1011, IsInternalAddress = 1012, None = 1013, Skipped = 1014,
		SkippedAlreadyFound = 1015, Success = 1016, ToBeAdded = 1017, Unknown = 1018,
    }
}
