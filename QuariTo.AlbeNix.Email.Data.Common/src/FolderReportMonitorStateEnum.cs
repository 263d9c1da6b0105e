/*
 * Whether folder report monitoring is stopped (0) or started (1).
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public enum FolderReportMonitorStateEnum
    {
        Stopped = 0,

        Started = 1
    }
}
