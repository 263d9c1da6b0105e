/*
 * Text direction of a template body, written and parsed by name.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
	public enum TemplateBodyOrientationEnum
	{
		LeftToRight = 1,
		RightToLeft = 2
	}
}
