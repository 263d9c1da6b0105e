/*
 * Contract for report maintenance whose only operation is Reload.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IReportMaintenance {
		void Reload();
	}
}
