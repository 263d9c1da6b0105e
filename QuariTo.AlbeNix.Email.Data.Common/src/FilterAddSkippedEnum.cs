/*
 * Outcome codes for adding an entry to a filter: 0 means added, and 1 to 6 say why the entry was
 * skipped. The alias lines only give more names to those seven values.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public enum FilterAddSkippedEnum
    {
        Added = 0,

        ExistsInFilter = 1,

        ExistsInWhiteList = 2,

        ExistsInWhiteListExclude = 3,

        IsLicensed = 4,

        IsInternal = 5,

        RecordNotFound = 6,
		// Names the callers use for the members above.
		AddedPreviously = ExistsInFilter, AddressFoundInWhitelist = ExistsInWhiteList, AddressFoundInWhitelistExcludeList = ExistsInWhiteListExclude,
		/// <summary>
		/// Aliases share values, so Skipped and AlreadyExists are both 1 and compare equal.
		/// ToString on a shared value may return any of its names.
		/// </summary>
		AlreadyExists = ExistsInFilter, Excluded = ExistsInWhiteListExclude, Exists = ExistsInFilter, ExistsInWhitelistExclude = ExistsInWhiteListExclude,
		ExistsInWhitelistExcludes = ExistsInWhiteListExclude, Failed = RecordNotFound, Internal = IsInternal, InternalAddress = IsInternal,
		InternalIpAddress = IsInternal, IpAddressInternal = IsInternal, IsInternalAddress = IsInternal, None = Added, Skipped = ExistsInFilter,
		SkippedAlreadyFound = ExistsInFilter, Success = Added, ToBeAdded = Added, Unknown = RecordNotFound,
    }
}
