/*
 * Paging mode and items per page for showing monitoring folder items.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringFolderDisplaySettings
		{
		MonitoringFolderPagingEnum Paging { get; set; }
		int ItemsPerPage { get; set; }
		}
	}
