namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>Defines where to extract the value of a parameter/variable from.</summary>
	public enum XmlValueLocationTypeEnum
	{
		/// <summary>Inline.</summary>
		Inline,
		/// <summary>File.</summary>
		File
	}
}
