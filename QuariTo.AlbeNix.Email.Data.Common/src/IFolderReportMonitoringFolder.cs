/*
 * Read-only table record linking a folder report to one monitoring folder, with a scope for that
 * link.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IFolderReportMonitoringFolder : ITableRecord
		{
		IFolderReport FolderReport { get; }
		IMonitoringFolder MonitoringFolder { get; }
		FolderReportMonitoringFolderScopeEnum Scope { get; }
		}
	}
