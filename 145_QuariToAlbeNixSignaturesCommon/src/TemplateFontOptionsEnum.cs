namespace QuariTo.AlbeNix.Signatures.Common
{
	/// <summary>
	/// The XML stores Skip as skipFont="true".
	/// </summary>
	public enum TemplateFontOptionsEnum
	{
		Update,
		Skip
	}
}
