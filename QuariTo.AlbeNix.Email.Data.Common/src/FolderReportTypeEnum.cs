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
		Administrative = Admin, FOLDER_REPORT_TYPE_ADMINISTRATOR = Admin, FOLDER_REPORT_TYPE_USER = User,
		IndividualReport = User, OverallReport = Admin, Person = User, UserReport = User,
    }
}
