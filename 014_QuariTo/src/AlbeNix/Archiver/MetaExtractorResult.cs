namespace QuariTo.AlbeNix.Archiver
{
	public enum MetaExtractorResult
	{
		/// <summary>
		/// Error is 128 to match the error value of the other result enums.
		/// </summary>
		Success                 = 1,
		DataExtracted           = 2,
		Error                   = 128
	}
}
