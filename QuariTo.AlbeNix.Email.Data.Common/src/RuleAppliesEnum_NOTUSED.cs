/*
 * Values are distinct powers of two, so members can be OR-ed together without overlap.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum RuleAppliesEnum_NOTUSED
	{
		General = 1,
		Content = 2,
		File = 4,
		Disclaimer = 8,
		Compression = 16,
	}
}
