/*
 * Contract for a POP3 download component whose only operation is Reload.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public interface IPop3Downloader
	{
		void Reload();
	}
}
