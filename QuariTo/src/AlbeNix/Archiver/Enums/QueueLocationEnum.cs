namespace QuariTo.AlbeNix.Archiver.Enums
{
	/// <summary>Determines the sequence and entry points of workflow.</summary>
	public enum QueueLocationEnum
	{
		/// <summary>Data sent to this location goes into the the data check queue.</summary>
		DataCheckQueue = 1,
		/// <summary>Data sent to this location goes into the the Data Storage queue.</summary>
		DataStorageQueue = 2,
		/// <summary> Data sent to this location goes into the the Metadata Extractor queue.</summary>
		MetadataExtractorQueue = 3,
		/// <summary> Data sent to this location goes into the the Metadata Storage queue.</summary>
		MetadataStorageQueue = 4,
		/// <summary> Data Entry point to the system.</summary>
		DataEntryPoint = 5,
		/// <summary> Failed Queue.</summary>
		DataFailedQueue = 6,
		/// <summary> No queue location.</summary>
		None = 7,
		Data = DataStorageQueue, dataStorageQueue = DataStorageQueue, MetaDataExtractorFailed = MetadataExtractorQueue, MetaDataStorageFailed = MetadataStorageQueue,
	}
}
