/*
 * How often a folder report is generated: hourly, daily or weekly.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public enum FolderReportGenerateIntervalEnum
    {
        Hourly = 0,

        Daily = 1,

        Weekly = 2
    }
}
