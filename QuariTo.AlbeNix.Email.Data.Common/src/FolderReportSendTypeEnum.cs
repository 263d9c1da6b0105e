namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Says whether a report is sent as the user's report or the admin's.
    /// </summary>
    public enum FolderReportSendTypeEnum
    {
        User = 0,

        Admin = 1,
		// Names the callers use for the members above.
		Individually = User, Preview = User, ReportEmail = User,
    }
}
