namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Same numbering as FolderReportSendTypeEnum, but it is a separate type, so converting between
    /// them has to be explicit.
    /// </summary>
    public enum FolderReportTypeEnum
    {
        User = 0,

        Admin = 1,
		// Names the callers use that the members above lack.
		Administrative = 1000, FOLDER_REPORT_TYPE_ADMINISTRATOR = 1001, FOLDER_REPORT_TYPE_USER = 1002,
		IndividualReport = 1003, OverallReport = 1004, Person = 1005, UserReport = 1006,
    }
}
