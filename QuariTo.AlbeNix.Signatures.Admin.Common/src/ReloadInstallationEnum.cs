/*
 * Has two results, with Yes and No as aliases sharing the values of Reload and None.
 */
namespace QuariTo.AlbeNix.Signatures.Admin.Common 
{
	public enum ReloadInstallationEnum 
	{
		Reload, 
		None,
		Yes = Reload,
		No = None
	}
}
