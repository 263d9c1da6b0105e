namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Says whether a report is sent as the user's report or the admin's.
    /// </summary>
    public enum FolderReportSendTypeEnum
    {
        User = 0,

        Admin = 1,
		// Names the callers use that the members above lack.
		Individually = 1000, Preview = 1001, ReportEmail = 1002,
    }
}
