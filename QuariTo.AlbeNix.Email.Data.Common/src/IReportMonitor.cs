/*
 * Contract for a report monitor whose only operation is Reload.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IReportMonitor {
		void Reload();
	}
}
