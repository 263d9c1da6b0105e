namespace QuariTo.AlbeNix.Archiver
{
	public enum MetaExtractorResult
	{
		/// <summary>
		/// Error is 128 to match the error value of the other result enums.
		/// </summary>
		Success                 = 1,
		DataExtracted           = 2,
		Error                   = 128,
		// The extractor does not handle the item
		NotHandled = 0,
		Extracted = DataExtracted, Failed = Error,
		// 020 keeps a plain RESULT_SUCCESS for a package that it does not handle, which goes on to the next extractor.
		RESULT_SUCCESS = Success,
		OK = Success | DataExtracted, Add = Success | DataExtracted, ExtractionSucceeded = Success | DataExtracted, RESULT_SUCCESS_NO_OTHER_METAEXTRACTORS = Success | DataExtracted,
		FatalError = Error, ExtractionFailed = Error, ExtractionFailed_Unexpected_Error = Error, FAILED_TO_PROCESS_ITEM = Error, COULD_NOT_PREPROCESS_ITEM = Error, RESULT_FAIL = Error,
	}
}
