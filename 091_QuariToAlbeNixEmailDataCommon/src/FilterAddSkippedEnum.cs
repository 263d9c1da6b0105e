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

        RecordNotFound = 6
    }
}
