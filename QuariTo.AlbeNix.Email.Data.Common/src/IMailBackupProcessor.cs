/*
 * Mail backup processor contract exposing only a Reload call.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMailBackupProcessor
		{
		void Reload();
		}
	}
