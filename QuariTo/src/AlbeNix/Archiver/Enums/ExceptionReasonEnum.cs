/*
 * Numeric codes for why an exception was raised, with alternate names set equal to the main
 * members so older names still resolve.
 */
namespace QuariTo.AlbeNix.Archiver.Enums
{
	/// <summary>
	/// 1-based, with Unknown 11 and None 12 placed last.
	/// </summary>
	public enum ExceptionReasonEnum
	{
		ThreadTimeOut = 1,
		DataCheckFailed = 2,
		DataStorageFailed = 3,
		MetaDataExtractorFailed = 4,
		MetaDataStorageFailed = 5,
		XmlDataException = 6,
		NoArchiverData = 7,
		AgentLicenseInvalid = 8,
		ArchiverLicenseInvalid = 9,
		UnableToAddToQueue = 10,
		Unknown = 11,
		None = 12,
		/// <summary>
		/// Each alias shares its number with a main member, so parsing either name gives the same
		/// value, and ToString on that value may return any of the names that share it.
		/// </summary>
		AntiVirusTimeOut = ThreadTimeOut, metaDataExtractorTimeOut = ThreadTimeOut, FailedVirusCheck = DataCheckFailed, MetadataExtractorFailed = MetaDataExtractorFailed, MetadataStorageFailed = MetaDataStorageFailed, XmlData = XmlDataException, XmlDeserializationFailed = XmlDataException, XMLDocumentInformationParseFailure = XmlDataException, wrongOrMissingArchiverData = NoArchiverData, DataCheckQueueAddFailure = UnableToAddToQueue, General = Unknown, UnableToProcess = Unknown,
	}
}
