namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Same numbering as FolderReportSendTypeEnum, but it is a separate type, so converting between
    /// them has to be explicit.
    /// </summary>
    public enum FolderReportTypeEnum
    {
        User = 0,

        Admin = 1
    }
}
