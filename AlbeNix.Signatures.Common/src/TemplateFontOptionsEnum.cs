/*
 * Two values, Update and Skip; every other name aliases one.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
	public enum TemplateFontOptionsEnum
	{
		Update,
		Skip,
		UpdateFont = Update,
		Default = Update,
		Specific = Update,
		Unchanged = Update,
		KeepFont = Skip,
		None = Skip
	}
}
