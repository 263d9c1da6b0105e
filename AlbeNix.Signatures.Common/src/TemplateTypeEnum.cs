/*
 * Template kinds; Signature, value 1, is the only one and the default.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
	public enum TemplateTypeEnum
	{
		Signature = 1
	}
}
