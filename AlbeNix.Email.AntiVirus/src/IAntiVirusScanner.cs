/*
 * Contract for scanning one file, given by path, with engine scan options and returning the scan
 * result.
 */
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiVirus {
	public interface IAntiVirusScanner {
		#region Public Methods

		AntiVirusScanResult Scan(string file, AntiVirusEngineScanOptionsEnum options);
		#endregion Public Methods
	}
}
