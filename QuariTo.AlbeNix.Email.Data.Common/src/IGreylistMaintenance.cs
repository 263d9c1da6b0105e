/*
 * Greylist maintenance contract exposing only a Reload call.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IGreylistMaintenance
		{
		void Reload();
		}
	}
