namespace QuariTo.AlbeNix.Archiver
{
	using System;
	/// <summary>
	/// used to store the location details of item - Messages and folders
	/// </summary>
	[Serializable]
	public struct ItemLocationDetails
	{
		/// <summary>
		/// A value type, so assigning it copies every field and changes to the copy do not reach
		/// the original.
		/// </summary>
		public string locationID;
		
		/// <summary>
		/// file, server, mailbox name
		/// </summary>
		public string location;
		
		public string name;
		
		/// <summary>
		/// Internal Identifier given to this message while storage i.e. email message id or MAPI identifier
		/// </summary>
		public string entryID;
		
		/// <summary>
		/// Metadata storage IDs are kept as 64-bit values.
		/// </summary>
		public long metaDataStorageID;
		
		public long metaDataSourceLocationID;
		
		public string mailboxName;
		
		public string mailboxUrl;
		
		public string messageID;
		
		public Guid userGuid;
		
		public Guid managerGuid;
		
		public string url;

		//set the value of whether the Is Deleted Flag is set for the DefaultDataVault
		public bool IsDefaultLocationDeleted;

		/// <summary>
		/// Kept as text, while userGuid and managerGuid are Guid values.
		/// </summary>
		public string itemGuid;
	}
}
