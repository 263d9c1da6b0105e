namespace QuariTo.AlbeNix.Archiver
{
	using System;

	/// <summary>
	/// Enum queu location to resend the previous queue xml.
	/// </summary>
	public enum MetaExtractorSendToQueueEnum
	{ 
		/// <summary>
		/// Will send to the given queue's QueueLocation.
		/// </summary>
		DataCheckQueue = 1,
		/// <summary>
		/// Send the metadata to the MetadataStorageQueue
		/// </summary>
		MetadataStorageQueue = 2,
		// Sub-items are not sent on
		None = 0,
		MetadataExtractorQueue = 3,
		dataCheckQueue = DataCheckQueue, Always = DataCheckQueue, ALLWAYS = DataCheckQueue, metaDataExtractorQueue = MetadataExtractorQueue, NoResending = None, NONMETACALL = None,
	}
}
