/*
 * User option values; only None, equal to zero, is defined.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
	public enum UserOptionsEnum
	{
		None = 0
	}
}
