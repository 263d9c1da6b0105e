/*
 * RunNow picks a report by installation and report id, returning a bool plus an error text.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IFolderReportMonitor
		{
		void Reload();
		bool RunNow(int installationId, int folderReportId, out string errorMessage);
		}
	}
