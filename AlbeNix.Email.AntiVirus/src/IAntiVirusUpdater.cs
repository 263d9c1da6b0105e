/*
 * Contract for running an antivirus update with the given update options; no result is returned to
 * the caller.
 */
using QuariTo.Data;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiVirus {
	public interface IAntiVirusUpdater {
		#region Public Methods

		void Execute(AntiVirusEngineUpdateOptionsEnum options);
		#endregion Public Methods
	}
}
