namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Include is 0 and is therefore the default scope.
    /// </summary>
    public enum FolderReportMonitoringFolderScopeEnum
    {
        Include = 0,

        Exclude = 1,
		// Names the callers use that the members above lack.
		Folder = 1000, IncludeMonitoringFolder = 1001, Individually = 1002,
    }
}
