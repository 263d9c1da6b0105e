namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Include is 0 and is therefore the default scope.
    /// </summary>
    public enum FolderReportMonitoringFolderScopeEnum
    {
        Include = 0,

        Exclude = 1,
		// Names the callers use for the members above.
		Folder = Include, IncludeMonitoringFolder = Include, Individually = Include,
    }
}
